/*
 * Keeps a native web view aligned with two UI marker transforms and mirrors its open state in the
 * static WebviewManager.webViewOpen flag. Awake installs the WebMediator and clears its cache,
 * OnEnable shows the view, and OnDisable and OnDestroy hide it. Update projects the markers each
 * frame into screen margins. Subclasses call the protected helpers to set the flag and hide the
 * view, and the load methods record a key alongside the URL they pass on.
 */
using UnityEngine;
using System;

public class UtilWebViewBase : MonoBehaviour {

	[SerializeField]
	protected Camera uiCamera;

	[SerializeField]
	protected Transform topLeft;
	[SerializeField]
	protected Transform bottomRight;

	[SerializeField]
	protected Transform loading;

	[SerializeField]
	protected GameObject tweenParent;

    /// <summary>
    /// Holds the key from the latest load call, not the URL sent to the mediator; each load
    /// overwrites it.
    /// </summary>
    public string loadUrl;

    protected System.Action CloseCallback;

	/// <summary>
	/// Spinner phase in [0, 1), advanced by Update.
	/// </summary>
	protected float SpinTime;


	/// <summary>
	/// Empty by default; subclasses override these to react to web view messages.
	/// </summary>
	public virtual void UpdateTitle( string url ){}
	public virtual void OnWebMessage( string url ){}
	public virtual void OnJsMessage( string url ){}

	void Awake(){
		WebMediator.Install();
		WebMediator.SetClearCache();
	}

	void OnEnable(){
		WebMediator.Show ();
	}

	void OnDisable(){
		WebMediator.Hide (true);
	}

	/// <summary>
	/// Clears the shared flag so it reads closed once this component is gone, then hides the view.
	/// </summary>
	void OnDestroy(){
		WebviewManager.webViewOpen = false;
		WebMediator.Hide (true);
	}

	void Update(){

		// With no mediator instance, the spinner stops and no margins are pushed.
		if( WebMediator.Instance == null ){
			return;
		}

		// Elapsed time wraps at one second, giving one full turn per second.
		SpinTime = Mathf.Repeat(SpinTime + Time.deltaTime, 1);
		loading.localRotation = Quaternion.Euler(0, 0, -360 * (SpinTime / 1f));


		Vector3 leftTop3f = uiCamera.WorldToScreenPoint (topLeft.position);
		Vector3 rightBottom3f = uiCamera.WorldToScreenPoint (bottomRight.position);


		// Left, top, right, bottom pixel margins. Top is flipped because screen y grows upward, so
		// a topLeft at screen y 1800 on a 1920-pixel screen gives a top margin of 120.
		WebMediator.SetMargin( (int)leftTop3f.x, Screen.height - (int)leftTop3f.y, Screen.width - (int)rightBottom3f.x, (int)rightBottom3f.y );

	}

    /// <summary>
    /// Each helper pairs a flag value with a Hide argument. Names starting with Open set
    /// webViewOpen true, names starting with Close set it false, and only OpenAndHideWebView,
    /// OpenWebViewHard and CloseWebViewHardProtected pass true to Hide.
    /// </summary>
    protected void OpenAndHideWebView()
    {
        WebviewManager.webViewOpen = true;
        WebMediator.Hide(true);
    }
    protected void CloseWebViewKeep()
    {
        WebviewManager.webViewOpen = false;
        WebMediator.Hide(false);
    }
    protected void CloseWebViewProtectedSoft()
    {
        WebviewManager.webViewOpen = false;
        WebMediator.Hide(false);
    }
    protected void CloseWebViewSoft()
    {
        WebviewManager.webViewOpen = false;
        WebMediator.Hide(false);
    }
    /// <summary>
    /// Sets the flag to open even though the view is hidden in the same call.
    /// </summary>
    protected void OpenWebViewHidden()
    {
        WebviewManager.webViewOpen = true;
        WebMediator.Hide(false);
    }
    protected void OpenAndSoftHideWebView()
    {
        WebviewManager.webViewOpen = true;
        WebMediator.Hide(false);
    }
    protected void OpenAndSoftHideWebViewAlt()
    {
        WebviewManager.webViewOpen = true;
        WebMediator.Hide(false);
    }
    protected void OpenWebViewHard()
    {
        WebviewManager.webViewOpen = true;
        WebMediator.Hide(true);
    }
    protected void CloseWebViewHardProtected()
    {
        WebviewManager.webViewOpen = false;
        WebMediator.Hide(true);
    }

    /// <summary>
    /// Stores pKey in loadUrl, then loads pURL and requests a transparent background; each Load
    /// method below repeats these three steps exactly.
    /// </summary>
    public void LoadUrl(string pKey, string pURL)
    {
        loadUrl = pKey;
        WebMediator.LoadUrl(pURL);
        WebMediator.MakeTransparentWebViewBackground();
    }
    public void LoadNamedUrlSixth(string pKey, string pURL)
    {
        loadUrl = pKey;
        WebMediator.LoadUrl(pURL);
        WebMediator.MakeTransparentWebViewBackground();
    }
    public void LoadNamedUrlNinth(string pKey, string pURL)
    {
        loadUrl = pKey;
        WebMediator.LoadUrl(pURL);
        WebMediator.MakeTransparentWebViewBackground();
    }
    public void LoadNamedUrlTwelfth(string pKey, string pURL)
    {
        loadUrl = pKey;
        WebMediator.LoadUrl(pURL);
        WebMediator.MakeTransparentWebViewBackground();
    }
    public void LoadNamedUrlSeventh(string pKey, string pURL)
    {
        loadUrl = pKey;
        WebMediator.LoadUrl(pURL);
        WebMediator.MakeTransparentWebViewBackground();
    }
    public void LoadNamedUrlTenth(string pKey, string pURL)
    {
        loadUrl = pKey;
        WebMediator.LoadUrl(pURL);
        WebMediator.MakeTransparentWebViewBackground();
    }
    public void LoadNamedUrlEighth(string pKey, string pURL)
    {
        loadUrl = pKey;
        WebMediator.LoadUrl(pURL);
        WebMediator.MakeTransparentWebViewBackground();
    }
    public void LoadNamedUrlFourth(string pKey, string pURL)
    {
        loadUrl = pKey;
        WebMediator.LoadUrl(pURL);
        WebMediator.MakeTransparentWebViewBackground();
    }
    public void LoadNamedUrlEleventh(string pKey, string pURL)
    {
        loadUrl = pKey;
        WebMediator.LoadUrl(pURL);
        WebMediator.MakeTransparentWebViewBackground();
    }
    public void LoadNamedUrlFifth(string pKey, string pURL)
    {
        loadUrl = pKey;
        WebMediator.LoadUrl(pURL);
        WebMediator.MakeTransparentWebViewBackground();
    }
    /// <summary>
    /// Since every variant writes the same field, loadUrl reflects only the most recent call,
    /// whichever method made it.
    /// </summary>
    public void LoadNamedUrl(string pKey, string pURL)
    {
        loadUrl = pKey;
        WebMediator.LoadUrl(pURL);
        WebMediator.MakeTransparentWebViewBackground();
    }
    public void LoadNamedUrlAlt(string pKey, string pURL)
    {
        loadUrl = pKey;
        WebMediator.LoadUrl(pURL);
        WebMediator.MakeTransparentWebViewBackground();
    }
    public void LoadNamedUrlThird(string pKey, string pURL)
    {
        loadUrl = pKey;
        WebMediator.LoadUrl(pURL);
        WebMediator.MakeTransparentWebViewBackground();
    }
}
