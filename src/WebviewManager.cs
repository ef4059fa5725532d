/*
 * Keeps at most one embedded web view alive under this singleton object. The Create methods store
 * the caller's message callback and, only when no view exists, instantiate a prefab and pass it
 * the camera, rectangle corners, finish action and URL. While a view exists, Update polls one
 * message per frame and routes it first to ApplicationLayerManager and then to the stored
 * callback. The LoadUrl variants add user ID and login hash parameters before loading, and Delete
 * signals the callback with null and destroys the view. A Create call must come before LoadUrl,
 * UpdateTitle or CloseBuiltIn, which dereference the view directly.
 */
using System.Collections;
using UnityEngine;
public class WebviewManager : SingletonMonoBehaviour<WebviewManager>
{
    /// <summary>
    /// Replaced on every Create call, even when creation is skipped because a view already exists,
    /// so a later call redirects messages from the current view.
    /// </summary>
    private System.Action<WebMediatorMessage> _messageCallback;
    public static bool webViewOpen;
    /// <summary>
    /// Non-null means a view is live; Create skips instantiation and Update polls only while this
    /// is set.
    /// </summary>
    public UtilWebViewBase webview;
    public Camera TestCamera;

    /// <summary>
    /// Maps the build environment to a CDN host; any environment not listed yields an empty string.
    /// </summary>
    public static string CdnBaseUrl
    {
        get
        {
            switch (UserSession.Environment)
            {
                case Elnotec.BuildEnvironment.Develop:
                    return "https://dev-cdn.game.example";
                case Elnotec.BuildEnvironment.Dev_Stg:
                    return "https://dev2-cdn.game.example";
                case Elnotec.BuildEnvironment.Dev_Stg2:
                    return "https://devstable-cdn.game.example";
                case Elnotec.BuildEnvironment.Staging:
                    return "https://stg-cdn.game.example";
                case Elnotec.BuildEnvironment.Release:
                    return "https://cdn.game.example";
                case Elnotec.BuildEnvironment.InReview:
                    return "https://appreview-cdn.game.example";
                case Elnotec.BuildEnvironment.Check_Script:
                    return "https://devchscript-cdn.game.example";
                case Elnotec.BuildEnvironment.Check_Kassen:
                    return "https://devchfixed-cdn.game.example";
                default:
                    return string.Empty;
            }
        }
    }

    public void CreateBuiltIn(string url, System.Action<WebMediatorMessage> messageCallback = null, System.Action onFinish = null)
    {
        // Default corners span (-320, 390) to (320, -390), a 640 by 780 area centred on the
        // origin.
        Vector3 start = new Vector3(-320f, 390f);
        Vector3 end = new Vector3(320f, -390f);
        this.CreateBuiltIn(start, end, url, messageCallback, onFinish);
    }

    public void CreateBuiltIn(Vector3 start, Vector3 end, string url, System.Action<WebMediatorMessage> messageCallback = null, System.Action onFinish = null)
    {
        this._messageCallback = messageCallback;
        if (this.webview == null)
        {
            UtilWebViewBuiltIn prefab = Resources.Load("MenuPrefabs/WebviewBuiltIn", typeof(UtilWebViewBuiltIn)) as UtilWebViewBuiltIn;
            UtilWebViewBuiltIn view = Object.Instantiate<UtilWebViewBuiltIn>(prefab);
            view.transform.SetParent(base.transform);
            // Reset after parenting so the view sits at the manager's origin with unit scale,
            // whatever the prefab's own transform.
            ArrayUtility.SetLocalPosition(view.transform, Vector3.zero);
            ArrayUtility.SetLocalScale(view.transform, Vector3.one);
            view.Initialize(this.TestCamera, start, end, onFinish, url);
            this.webview = view;
        }
    }

    public void CreatePopup(string url, string prefabPath, System.Action<WebMediatorMessage> messageCallback = null, System.Action onFinish = null)
    {
        // Default corners span (-530, 300) to (530, -315), 1060 wide and 615 tall, slightly below
        // centre.
        Vector3 start = new Vector3(-530f, 300f);
        Vector3 end = new Vector3(530f, -315f);
        this.CreatePopup(start, end, url, prefabPath, messageCallback, onFinish);
    }

    public void CreatePopup(Vector3 start, Vector3 end, string url, string prefabPath, System.Action<WebMediatorMessage> messageCallback = null, System.Action onFinish = null)
    {
        this._messageCallback = messageCallback;
        if (this.webview == null)
        {
            // The path must name a Resources asset carrying a UtilWebViewPopup component,
            // otherwise the cast gives null.
            UtilWebViewPopup prefab = Resources.Load(prefabPath, typeof(UtilWebViewPopup)) as UtilWebViewPopup;
            UtilWebViewPopup view = Object.Instantiate<UtilWebViewPopup>(prefab);
            view.transform.SetParent(base.transform);
            ArrayUtility.SetLocalPosition(view.transform, Vector3.zero);
            ArrayUtility.SetLocalScale(view.transform, Vector3.one);
            view.Initialize(this.TestCamera, start, end, onFinish, url);
            this.webview = view;
        }
    }

    private void Awake()
    {
        // Read before base.Awake, so the reset below runs only when base.Awake turned the flag
        // from false to true.
        bool mIsFirstInstance = SingletonMonoBehaviour<WebviewManager>.IsInitialized;
        base.Awake();
        if ((!mIsFirstInstance) && SingletonMonoBehaviour<WebviewManager>.IsInitialized)
        {
            this.webview = null;
            this._messageCallback = null;
        }
    }

    private void Update()
    {
        if (this.webview == null)
        {
            return;
        }
        // One message per frame, so several queued messages are spread over successive frames.
        WebMediatorMessage message = WebMediator.PollMessage();
        if (message != null)
        {
            this.HandleMessage(message);
        }
    }

    private void HandleMessage(WebMediatorMessage message)
    {
        // Any exception from either handler hides the web view instead of propagating; if the
        // first call throws, the callback is skipped.
        try
        {
            ApplicationLayerManager.WebMediatorTransMessage(message);
            if (this._messageCallback != null)
            {
                this._messageCallback(message);
            }
        }
        catch
        {
            WebMediator.Hide(true);
        }
    }

    public void SendMessageWKWeb(string message)
    {
        // Wraps a raw string so it takes the same route as polled messages.
        this.HandleMessage(new WebMediatorMessage(message));
    }

    public void LoadUrl(string url, Hashtable table = null)
    {
        if (table == null)
        {
            table = new Hashtable();
        }
        // Entries already in the caller's table win, and a passed table is modified in place.
        if (!table.ContainsKey("userID"))
        {
            table["userID"] = UserSession.UserId;
        }
        if (!table.ContainsKey("ulh"))
        {
            table["ulh"] = UserSession.LoginHash;
        }
        // The unmodified url goes along as the first argument next to the full URL.
        string webviewUrl = Api.GetWebviewURL(url);
        string fullUrl = Server.WebParameterAdd(webviewUrl, table);
        this.webview.LoadUrl(url, fullUrl);
    }

    public void DebugPageDirectLoadUrl(string url, Hashtable table = null)
    {
        if (table == null)
        {
            table = new Hashtable();
        }
        if (!table.ContainsKey("userID"))
        {
            table["userID"] = UserSession.UserId;
        }
        if (!table.ContainsKey("ulh"))
        {
            table["ulh"] = UserSession.LoginHash;
        }
        // Unlike LoadUrl, the url is used as given, without Api.GetWebviewURL.
        string fullUrl = Server.WebParameterAdd(url, table);
        this.webview.LoadUrl(url, fullUrl);
    }

    public void DirectLoadUrl(string url, Hashtable table = null)
    {
        // The table argument is ignored; no parameters are added.
        this.webview.LoadUrl(url, url);
    }

    public void CloseBuiltIn()
    {
        // Exact type match, so popups and subclasses are left open; the field is not cleared here.
        if (this.webview.GetType() == typeof(UtilWebViewBuiltIn))
        {
            ((UtilWebViewBuiltIn)this.webview).Delete();
        }
    }

    public void Delete()
    {
        if (this._messageCallback != null)
        {
            // Null tells the callback the view is closing; the callback is kept, so a second
            // Delete calls it again.
            this._messageCallback(null);
        }
        if (this.webview != null)
        {
            Object.Destroy(this.webview.gameObject);
            this.webview = null;
        }
    }

    public void UpdateTitle(string title)
    {
        this.webview.UpdateTitle(title);
    }
}
