/*
 * Places a native web view over a rectangle of the UI. A setup call stores the close callback and
 * camera, then places the topLeft and bottomRight marker transforms inset from the given corners.
 * Each frame, Update projects those markers through uiCamera into screen margins for WebMediator
 * and spins the loading indicator. Unity lifecycle events install, show and hide the view through
 * the static WebMediator, and the close methods run the stored callback before hiding it.
 */
using UnityEngine;

public class UtilWebView : MonoBehaviour {

	[SerializeField]
	private Camera uiCamera;

	[SerializeField]
	private Transform topLeft;
	[SerializeField]
	private Transform bottomRight;

	[SerializeField]
	private Transform closeButton;

	[SerializeField]
	private Transform loading;

    [SerializeField]
    private GameObject tweenParent;


	/// <summary>
	/// Run by each close method before the view is hidden; when null, those methods only hide.
	/// </summary>
	System.Action _cbClose;

	/// <summary>
	/// Loading spin phase, kept in [0, 1) by Update, where one unit is a full turn.
	/// </summary>
	float _loadingRot;

	/// <summary>
	/// Insets the markers from the given corners. pTopLeft (100, 500) puts topLeft at (115, 435),
	/// 15 right and 65 down, and pBottomRight (900, 100) puts bottomRight at (885, 115). Every z
	/// becomes 0, and pURL is not loaded here; LoadUrl does that.
	/// </summary>
	public void Initialize(Camera pUiCamera, Vector3 pTopLeft, Vector3 pBottomRight, System.Action pCbClose, string pURL)
	{
		_cbClose		 = pCbClose;

		uiCamera = pUiCamera;

		topLeft.position = new Vector3(pTopLeft.x + 15, pTopLeft.y - 65, 0);
		bottomRight.position = new Vector3(pBottomRight.x - 15, pBottomRight.y + 15, 0);

		pTopLeft = new Vector3(pTopLeft.x, pTopLeft.y, 0);
		pBottomRight = new Vector3(pBottomRight.x, pBottomRight.y, 0);

		// The close button takes the un-inset bottom y, at x 0.
		closeButton.position = new Vector3(0, pBottomRight.y, 0);
	}

	/// <summary>
	/// Same steps as Initialize; only the fixed offsets and the close button x differ.
	/// </summary>
	public void SetupWebViewBounds(Camera pUiCamera, Vector3 pTopLeft, Vector3 pBottomRight, System.Action pCbClose, string pURL)
	{
		_cbClose		 = pCbClose;

		uiCamera = pUiCamera;

		topLeft.position = new Vector3(pTopLeft.x + 1547, pTopLeft.y - 119, 0);
		bottomRight.position = new Vector3(pBottomRight.x - 413, pBottomRight.y + 1532, 0);

		pTopLeft = new Vector3(pTopLeft.x, pTopLeft.y, 0);
		pBottomRight = new Vector3(pBottomRight.x, pBottomRight.y, 0);

		closeButton.position = new Vector3(1355, pBottomRight.y, 0);
	}

	/// <summary>
	/// Another Initialize variant with its own offset constants.
	/// </summary>
	public void SetupWebViewBoundsWide(Camera pUiCamera, Vector3 pTopLeft, Vector3 pBottomRight, System.Action pCbClose, string pURL)
	{
		_cbClose		 = pCbClose;

		uiCamera = pUiCamera;

		topLeft.position = new Vector3(pTopLeft.x + 1094, pTopLeft.y - 1720, 0);
		bottomRight.position = new Vector3(pBottomRight.x - 1999, pBottomRight.y + 1441, 0);

		pTopLeft = new Vector3(pTopLeft.x, pTopLeft.y, 0);
		pBottomRight = new Vector3(pBottomRight.x, pBottomRight.y, 0);

		closeButton.position = new Vector3(417, pBottomRight.y, 0);
	}

	public void SetupWebViewBoundsNarrow(Camera pUiCamera, Vector3 pTopLeft, Vector3 pBottomRight, System.Action pCbClose, string pURL)
	{
		_cbClose		 = pCbClose;

		uiCamera = pUiCamera;

		topLeft.position = new Vector3(pTopLeft.x + 1737, pTopLeft.y - 1712, 0);
		bottomRight.position = new Vector3(pBottomRight.x - 857, pBottomRight.y + 1367, 0);

		pTopLeft = new Vector3(pTopLeft.x, pTopLeft.y, 0);
		pBottomRight = new Vector3(pBottomRight.x, pBottomRight.y, 0);

		closeButton.position = new Vector3(147, pBottomRight.y, 0);
	}

	public void SetupWebViewBoundsCentered(Camera pUiCamera, Vector3 pTopLeft, Vector3 pBottomRight, System.Action pCbClose, string pURL)
	{
		_cbClose		 = pCbClose;

		uiCamera = pUiCamera;

		topLeft.position = new Vector3(pTopLeft.x + 484, pTopLeft.y - 1323, 0);
		bottomRight.position = new Vector3(pBottomRight.x - 179, pBottomRight.y + 1502, 0);

		pTopLeft = new Vector3(pTopLeft.x, pTopLeft.y, 0);
		pBottomRight = new Vector3(pBottomRight.x, pBottomRight.y, 0);

		closeButton.position = new Vector3(937, pBottomRight.y, 0);
	}

    private void HideWebViewSoft()
    {
        WebMediator.Hide(false);
    }

    private void HideWebView()
    {
        WebMediator.Hide(true);
    }

    /// <summary>
    /// Calls OnDestroy directly, which only runs Hide(true); the GameObject is not destroyed.
    /// </summary>
    public void InvokeCloseAndDestroy()
    {
        if (_cbClose != null) _cbClose();
        OnDestroy();
    }
    public void InvokeCloseAndDestroyAlt()
    {
        if (_cbClose != null) _cbClose();
        OnDestroy();
    }
    /// <summary>
    /// Hides with Hide(true), as OnDestroy does, whereas InvokeCloseAndHide passes false.
    /// </summary>
    public void InvokeCloseAndHideKeep()
    {
        if (_cbClose != null) _cbClose();
        HideWebView();
    }
    public void InvokeCloseAndHide()
    {
        if (_cbClose != null) _cbClose();
        HideWebViewSoft();
    }
    public void Delete()
    {
        if (_cbClose != null) _cbClose();
        OnDestroy();
    }


	void OnDestroy(){
		WebMediator.Hide(true);
	}

	/// <summary>
	/// A transparent background is requested after every load request.
	/// </summary>
	public void LoadUrl(string url){
		WebMediator.LoadUrl (url);
		WebMediator.MakeTransparentWebViewBackground ();
	}

	public void LoadUrlAlternate(string url){
		WebMediator.LoadUrl (url);
		WebMediator.MakeTransparentWebViewBackground ();
	}

	/// <summary>
	/// Empty handlers, so these messages cause no action here.
	/// </summary>
	public void UpdateTitle( string text ){}
	public void OnUrlReceived( string text ){}
	public void OnScriptMessage( string text ){}
	public void OnJavascriptResult( string text ){}
	public void OnPageError( string text ){}
	public void OnNavigationStarted( string text ){}


	/// <summary>
	/// Awake runs before OnEnable, so the mediator is installed and its cache cleared before the
	/// first Show.
	/// </summary>
	void Awake(){
		WebMediator.Install();
		WebMediator.SetClearCache();
	}

	void OnEnable(){
		WebMediator.Show ();
	}


	/// <summary>
	/// On first activation Show already ran in OnEnable, so it runs twice. Zero x and y scale
	/// collapses tweenParent's contents, while z stays 1.
	/// </summary>
	void Start(){
		WebMediator.Show ();

        tweenParent.transform.localScale = new Vector3(0, 0, 1);
    }

	void OnDisable(){
		WebMediator.Hide (true);
	}

	void Update(){

		// Without a mediator instance, neither the spinner nor the margins change this frame.
		if( WebMediator.Instance == null ){
			return;
		}

		// Elapsed seconds wrap at 1, so the -360 degree angle gives one full turn per second.
		_loadingRot = Mathf.Repeat(_loadingRot + Time.deltaTime, 1);
		loading.localRotation = Quaternion.Euler(0, 0, -360 * (_loadingRot / 1f));


		// Screen points are in pixels with the origin at the bottom left.
		Vector3 leftTop3f = uiCamera.WorldToScreenPoint (topLeft.position);
		Vector3 rightBottom3f = uiCamera.WorldToScreenPoint (bottomRight.position);


		// Margins are left, top, right, bottom in pixels. On a 1080 by 1920 screen, topLeft at
		// (40, 1800) and bottomRight at (1040, 100) give 40, 120, 40, 100. The int casts drop
		// fractions.
		WebMediator.SetMargin( (int)leftTop3f.x, Screen.height - (int)leftTop3f.y, Screen.width - (int)rightBottom3f.x, (int)rightBottom3f.y );

	}

}
