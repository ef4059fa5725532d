/*
 * Titled popup web view: Initialize stores the callback and camera, insets the corners, sets the
 * title and pushes OnClose as the back-key handler; OnClose pops that handler and re-locks the
 * back key before Delete closes everything.
 */
using UnityEngine;
using UnityEngine.UI;

public class UtilWebViewPopup : UtilWebViewBase {
	[SerializeField]
	private Text m_TitleLbl;

	public override void UpdateTitle(string url)
	{
	}
	private void Start()
	{
		WebMediator.Show ();
	}
	public void Initialize(Camera uiCamera, Vector3 topLeft, Vector3 bottomRight, System.Action OnCloseEvent, string strTitle)
	{
		this.CloseCallback = OnCloseEvent;
		this.uiCamera = uiCamera;
		WebviewManager.webViewOpen = true;

		// Moves the corners inward, so a top-left of (0,0) becomes (15,-40) and a bottom-right of
		// (0,0) becomes (-15,15).
		this.topLeft.localPosition = new Vector3(topLeft.x+15, topLeft.y-40);
		this.bottomRight.localPosition = new Vector3(bottomRight.x-15, bottomRight.y+15);
		m_TitleLbl.text = strTitle;

		InputManager.BackKeyEventPush(OnClose);
		InputManager.BackKeyEventLock_WebViewPopup(false);
	}
	public void OnClose()
	{
		Debug.Log("OnClose");
		InputManager.BackKeyEventPop();
		InputManager.BackKeyEventLock_WebViewPopup(true);
		Delete();
	}
	public void Delete()
	{
		if(CloseCallback != null)
		{
			CloseCallback();
		}
		CloseWebViewHardProtected();
		SingletonMonoBehaviour<WebviewManager>.Instance.Delete();
	}
}
