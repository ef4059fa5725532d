/*
 * Web view variant that calls WebMediator.Show on Start, keeps the close callback and camera from
 * Initialize, and copies only x and y of the given corners into the corner transforms, so their z
 * becomes zero.
 */
using UnityEngine;

public class UtilWebViewBuiltIn : UtilWebViewBase {
	public override void UpdateTitle(string url)
	{
	}
	private void Start()
	{
		WebMediator.Show ();
	}
	public void Initialize(Camera uiCamera, Vector3 topLeft, Vector3 bottomRight, System.Action OnCloseEvent, string url)
	{
		this.CloseCallback = OnCloseEvent;
		this.uiCamera = uiCamera;
		WebviewManager.webViewOpen = true;

		this.topLeft.localPosition = new Vector3(topLeft.x, topLeft.y);
		this.bottomRight.localPosition = new Vector3(bottomRight.x, bottomRight.y);
	}
	public void Delete()
	{
		if(CloseCallback != null)
		{
			CloseCallback();
		}
		CloseWebViewHardProtected();
	}
}
