/*
 * Shows a banner's title and body in a popup whose button names the banner's union; scrolling is
 * enabled only after opening finishes and is turned off before each close.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class PopupCorrelationRead : PopupBase
{
	static readonly string _buttonTextFormat = "correlation_popup_button_format";	/**< ボタンのフォーマット */

	[SerializeField]
	[Header("--メッセージ")]
	Text m_Message;

	[SerializeField]
	[Header("--ボタンテキスト")]
	Text m_ButtonText;

	[SerializeField]
	[Header("--アトラス")]
	UnityUIAtlas m_Atlas;

	[SerializeField]
	[Header("--スクロールSE")]
	UtilScrollRectSe m_ScrollRectSe;

	Action _pCallBack;	/**< ボタンコールバック */
	
	/// <summary>
	/// はい
	/// </summary>
	public void OnEnter()
	{
		m_ScrollRectSe.ScrollEnabled = false;
		SoundManager.PlaySE(SoundManager.SoundCueFlag.popup_select, false);
		Close();
	}

	public void Open(UnionBannerData confirmData , Action callback=null)
	{
		// ボタンテキスト設定
		m_ScrollRectSe.ScrollEnabled = false;
		// Init runs before the callback is stored and the texts are set.
		Init ();
		_pCallBack = callback;

		UnionData requestData = MasterTable<UnionData>.Lookup(confirmData.UnionId.ToString());
		// If the union id has no master entry, the button keeps its previous text.
		if(requestData != null)
		{	m_ButtonText.text = string.Format(TextLocalizer.GetText(_buttonTextFormat, string.Empty),requestData.Name);
		}

		// テキスト設定
		m_Message.text = confirmData.Body;

		// ポップアップ起動!
		Open(confirmData.Title,OnEnter);
	}

	public override void OpenEnd()
	{
		base.OpenEnd();
		m_ScrollRectSe.ScrollEnabled = true;
	}

	protected override void OnButtonPressed(int inID)
	{
		m_ScrollRectSe.ScrollEnabled = false;
		SoundManager.PlaySE(SoundManager.SoundCueFlag.decide_menu, false);
		// The stored callback runs only after the popup has hidden, and only on this path, not
		// through OnEnter.
		Hidden += x => { if (_pCallBack != null) _pCallBack(); };
		Close();
	}
}
