// Stand-in for CRIWARE (CRI ADX2 sound: CriAtom, CriAtomEx, CriAtomExAcb, CriAtomSource; CRI Sofdec2 movie:
// CriMana.Player, CriManaMovieMaterial; CRI File System: CriFsBinder, CriFsUtility, CriFsBindRequest).
// Plain: it plays nothing and reports done. A sound source and a movie each report Playing for one frame,
// then PlayEnd. Banks are not read: a registered cue sheet takes every cue to exist,
// zero long. A CPK bind succeeds when the file exists.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CriFsBinder : IDisposable
{
    static uint lastId;
    internal static uint NextId() => ++lastId;
    public static void Unbind(uint bindId) { }
    public void Dispose() { }
}

public class CriFsBindRequest
{
    public string error { get; internal set; }
    public uint bindId { get; internal set; }
    /// <summary>
    /// WaitForDone starts a coroutine that ends at once, since the request is built already
    /// finished; in CRIWARE it waits until the bind completes.
    /// </summary>
    public Coroutine WaitForDone(MonoBehaviour mb) => mb.StartCoroutine(Done());
    static IEnumerator Done() { yield break; }
}

public static class CriFsUtility
{
    public static CriFsBindRequest BindCpk(CriFsBinder targetBinder, string srcPath) =>
        System.IO.File.Exists(srcPath)
            ? new CriFsBindRequest { bindId = CriFsBinder.NextId() }
            : new CriFsBindRequest { error = "CPK file not found: " + srcPath };
}

public class CriAtom : MonoBehaviour
{
    static readonly Dictionary<string, CriAtomExAcb> sheets = new Dictionary<string, CriAtomExAcb>();
    public static void AddCueSheet(string name, string acbFile, string awbFile, CriFsBinder binder = null) => sheets[name] = new CriAtomExAcb();
    public static void RemoveCueSheet(string name) => sheets.Remove(name);
    public static CriAtomExAcb GetAcb(string cueSheetName) => cueSheetName != null && sheets.TryGetValue(cueSheetName, out var a) ? a : null;
}

public static class CriAtomEx
{
    public struct CueInfo { public long length; }
    public static void RegisterAcf(CriFsBinder binder, string acfPath) { }
    public static void UnregisterAcf() { }
}

public class CriAtomExAcb
{
    public bool Exists(string cueName) => true;
    public bool GetCueInfo(string cueName, out CriAtomEx.CueInfo info) { info = new CriAtomEx.CueInfo(); return true; }
}

public class CriAtomExPlayer
{
    public void SetVoicePriority(int priority) { }
}

public class CriAtomSource : MonoBehaviour
{
    public enum Status { Stop, Prep, Playing, PlayEnd, Error }
    public string cueSheet;
    public bool loop;
    public float volume = 1f, pitch;
    public Status status { get; private set; }
    public CriAtomExPlayer player { get; } = new CriAtomExPlayer();
    bool paused;
    /// <summary>
    /// Play ignores the cue name, loop, volume and pitch, so even a looping cue reaches PlayEnd
    /// after one frame, unlike CRIWARE, where a looped cue plays until stopped.
    /// </summary>
    public void Play(string cueName) { status = Status.Playing; paused = false; }
    void Update() { if (status == Status.Playing) status = Status.PlayEnd; }
    public void Stop() { status = Status.Stop; }
    public void Pause(bool sw) { paused = sw; }
    public bool IsPaused() => paused;
}

namespace CriMana
{
    public class Player
    {
        public enum Status { Stop, Dechead, WaitPrep, Prep, Ready, Playing, PlayEnd, Error, StopProcessing }
        public enum SetMode { New, Append, AppendRepeatedly }
        public Status status { get; internal set; }
        bool paused;
        /// <summary>
        /// SetFile, SetVolume and Loop do nothing in this stub, whereas CRIWARE uses them to set
        /// the movie, its volume and looping.
        /// </summary>
        public void SetFile(CriFsBinder binder, string moviePath, SetMode setMode = SetMode.New) { }
        public void SetVolume(float volume) { }
        public void Loop(bool sw) { }
        public void Pause(bool sw) { paused = sw; }
        public bool IsPaused() => paused;
    }
}

public class CriManaMovieMaterial : MonoBehaviour
{
    public bool loop;
    public Material material;
    public CriMana.Player player { get; } = new CriMana.Player();
    public void Play() { player.status = CriMana.Player.Status.Playing; player.Pause(false); }
    public void Stop() { player.status = CriMana.Player.Status.Stop; }
    public void Pause(bool sw) { player.Pause(sw); }
    void Update() { if (player.status == CriMana.Player.Status.Playing) player.status = CriMana.Player.Status.PlayEnd; }
}
