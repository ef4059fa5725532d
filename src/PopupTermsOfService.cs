/*
 * Shows the terms-of-service page in an embedded webview inside a popup and reports acceptance
 * only through a callback. Open stores the callback, turns the checkbox and Yes switch off, opens
 * the base popup with OnClosePopup as its close handler, then loads the page from the CDN base
 * URL. OnYesClick and OnClosePopup each record a close type, remove the webview and close.
 * OnDestroy later runs the callback only when that type is Enter.
 */
using UnityEngine;
using System;

public class PopupTermsOfService : PopupBase
{
	private const string TERMS_OF_SERVICE_URL = "/webview/tos/agreement.html";

	[Header("--TopLeft")]
	[SerializeField] private Transform		m_RectTopLeft;

	[Header("--BottomRight")]
	[SerializeField] private Transform		m_RectBottomRight;

	[Header("--チェックボックス")]
	[SerializeField] private SwitchObject	m_CheckBox;

	[Header("--Yesボタン切り替え")]
	[SerializeField] private SwitchObject	m_YesButtonSwitchObject;


//-------------------------------------------------------------------------
	// 終了時の処理
	private enum PopupResult {
		/// <summary>
		/// Close is the default value of m_CloseType, so a popup destroyed without a button press
		/// does not run the callback.
		/// </summary>
		Close = 0,
		Enter,		// 次の画面に進む
	}
	private PopupResult			m_CloseType;		// 終了時のタイプ

	private Action				m_loadCompCb;		// 読み込み終了コールバック関数(ポップアップメイン終了時に呼び出される)

	//-------------------------------------------------------------------------
	protected override void OnDestroy()
	{
		base.OnDestroy();

		if (m_CloseType == PopupResult.Enter)
		{
			if (m_loadCompCb != null)
			{
				m_loadCompCb();
			}
		}
	}

	//-------------------------------------------------------------------------

	// the same opening under the names the other openers use
	public void ShowTermsChecked(Action loadCompCb) { Open(loadCompCb); }
	public void ShowTermsCheckedDeclineFallback(Action loadCompCb) { Open(loadCompCb); }
	public void ShowTermsCheckedNoYes(Action loadCompCb) { Open(loadCompCb); }
	public void ShowTermsUnchecked(Action loadCompCb) { Open(loadCompCb); }
	public void ShowTermsUnlockedYes(Action loadCompCb) { Open(loadCompCb); }
	public void ShowTermsWithSkip(Action loadCompCb) { Open(loadCompCb); }
	public void ShowTermsYesOnly(Action loadCompCb) { Open(loadCompCb); }

	public void Open(Action loadCompCb)
	{
		m_loadCompCb = loadCompCb;
		// Both switches start off and OnCheckBoxClick flips them together, so the Yes switch stays
		// in step with the checkbox.
		m_CheckBox.IsOn = false;
		m_YesButtonSwitchObject.IsOn = false;
		this.gameObject.SetActive(true);

		Open(TextKeys.NONE, OnClosePopup);

		string url = WebviewManager.CdnBaseUrl;
		// With no CDN base the page cannot be loaded, so the popup closes at once as Close and the
		// callback is skipped.
		if(string.IsNullOrEmpty(url))
			OnClosePopup();
		else
		{
			// The webview fills the rectangle between the two anchor transforms' local positions.
			SingletonMonoBehaviour<WebviewManager>.Instance.CreateBuiltIn(m_RectTopLeft.localPosition, m_RectBottomRight.localPosition, TextKeys.NONE, null, null);
			SingletonMonoBehaviour<WebviewManager>.Instance.DirectLoadUrl(url + TERMS_OF_SERVICE_URL, null);
		}
	}

	// Yesボタンクリック時の処理
	public void OnYesClick()
	{
		SoundManager.PlaySE(SoundManager.eSE.CMN_POSITIVE, false);

		m_CloseType  = PopupResult.Enter;			// 終了タイプを設定

		SingletonMonoBehaviour<WebviewManager>.Instance.Delete();
		Close();
	}

	public void OnClosePopup()
	{
		SoundManager.PlaySE(SoundManager.eSE.CMN_POPUP_NEGATIVE_CLOSE, false);

		m_CloseType  = PopupResult.Close;			// 終了タイプを設定

		SingletonMonoBehaviour<WebviewManager>.Instance.Delete();
		Close();
	}


	public void OnCheckBoxClick()
	{
		SoundManager.PlaySE(SoundManager.eSE.CMN_DEFAULT_BUTTON, false);
		m_CheckBox.IsOn = !m_CheckBox.IsOn;
		m_YesButtonSwitchObject.IsOn = !m_YesButtonSwitchObject.IsOn;
	}
}
