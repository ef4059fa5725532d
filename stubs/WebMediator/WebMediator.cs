// Stand-in for the web-view plugin (unity-webview-integration style WebMediator / WebMediatorMessage).
// Nothing is shown. It records the URL it was last asked to load (Url) and whether the view is shown (Visible);
// PollMessage hands back, one per call, the messages a test or the host pushed with PushMessage — what the
// native side queues when the page opens a "unity:" link.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WebMediator : MonoBehaviour
{
    static readonly Queue<string> messages = new Queue<string>();

    public static WebMediator Instance { get; private set; }
    /// <summary>The URL last passed to LoadUrl (null before any).</summary>
    public static string Url { get; private set; }
    public static bool Visible { get; private set; }

    /// <summary>For tests/host: queue a message from the page, "path?key=value&amp;..." (a leading "unity:" is dropped).</summary>
    public static void PushMessage(string url) => messages.Enqueue(url.StartsWith("unity:") ? url.Substring(6) : url);

    public static void Install()
    {
        if (Instance != null) return;
        var go = new GameObject("WebMediator");
        DontDestroyOnLoad(go);
        Instance = go.AddComponent<WebMediator>();
    }

    public static void SetClearCache() { }
    public static void Show() => Visible = true;
    public static void Hide(bool clear) => Visible = false;
    public static void SetMargin(int left, int top, int right, int bottom) { }
    public static void LoadUrl(string url) => Url = url;
    public static void MakeTransparentWebViewBackground() { }
    public static WebMediatorMessage PollMessage() => messages.Count > 0 ? new WebMediatorMessage(messages.Dequeue()) : null;
}

public class WebMediatorMessage
{
    public string path;      // the part before '?'
    public Hashtable args;   // key -> unescaped value

    public WebMediatorMessage(string rawMessage)
    {
        string[] split = rawMessage.Split('?');
        path = split[0];
        args = new Hashtable();
        if (split.Length > 1)
            foreach (string pair in split[1].Split('&'))
            {
                string[] kv = pair.Split('=');
                args[kv[0]] = kv.Length > 1 ? System.Uri.UnescapeDataString(kv[1].Replace('+', ' ')) : "";
            }
    }
}
