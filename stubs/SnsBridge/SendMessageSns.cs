// Stand-in for the native SNS share bridge (SendMessageSns: hands a text to the Twitter or LINE app).
// Plain: no SNS app exists here, so nothing opens and each call answers false; the calls are recorded
// as "Twitter: text" / "Line: text" in Calls, readable by tests and the host.
using System.Collections.Generic;

public static class SendMessageSns
{
    public static readonly List<string> Calls = new List<string>();

    public static bool SendTwitter(string text) { Calls.Add("Twitter: " + text); return false; }
    public static bool SendLine(string text) { Calls.Add("Line: " + text); return false; }
}
