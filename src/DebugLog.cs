/*
 * Forwards messages at info, warning and error level to UnityEngine.Debug, under several method
 * names that callers use interchangeably. The DevLog methods are marked Conditional, so calls to
 * them are removed at compile time unless the calling code defines SB_DEVELOP.
 */
using System.Diagnostics;

public class DebugLog {
    private const string DevelopSymbol = "SB_DEVELOP";

    public static void Log(object message) {
        UnityEngine.Debug.Log (message);
    }
    public static void Log(string text) {
        UnityEngine.Debug.Log (text);
    }
    public static void LogWarning(string text) {
        UnityEngine.Debug.LogWarning (text);
    }
    /// <summary>
    /// Without SB_DEVELOP the call and the evaluation of its argument are both dropped from the
    /// build, but the method itself stays in the assembly.
    /// </summary>
    [Conditional(DevelopSymbol)]
    public static void DevLog(object message) {
        UnityEngine.Debug.Log (message);
    }
    public static void LogError(string text) {
        UnityEngine.Debug.LogError (text);
    }
    // The other names the callers use for the same three levels.
    public static void PLBJJKBNOIP(string text) { LogError(text); }
    public static void Error(string text) { LogError(text); }
    public static void Warning(string text) { LogWarning(text); }
    public static void LogInfo(string text) { Log(text); }
    public static void FBOPGNPKANE(string text) { Log(text); }
    public static void JPMIECKMBGL(string text) { Log(text); }
    public static void CIEJJPNGKPM(string text) { Log(text); }
    public static void NOMKJBCKEFD(string text) { Log(text); }
    [Conditional("SB_DEVELOP")]
    public static void DevLog(string text) {
        UnityEngine.Debug.Log (text);
    }
    [Conditional(DevelopSymbol)]
    public static void DevLogWarning(string text) {
        UnityEngine.Debug.LogWarning (text);
    }
}
