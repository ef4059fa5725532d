/*
 * Shows a card name in a popup and calls the caller's callback when the popup object is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class PopupSkinShipBreakAwayList : PopupBase {
	// Inspectorからｾｯﾄ
	[SerializeField] private Text m_CardNameLbl;

	private System.Action m_CloseCallback;

	public void ClosePopup () {
		SoundManager.PlaySE(6, false);
		this.Close();
	}
	protected override void OnDestroy () {
		base.OnDestroy();
		// The callback waits until destruction, after base cleanup, not the close request.
		if (this.m_CloseCallback != null) this.m_CloseCallback();
	}
	public void Open (string title, string cardName, System.Action closeCallback) {
		this.m_CardNameLbl.text = cardName;
		this.m_CloseCallback = closeCallback;
		ScreenManager.LoadingSubCount();
		// Passes ClosePopup as the base popup's close handler, so closing plays the sound first.
		this.Open(title,ClosePopup);
	}
}
