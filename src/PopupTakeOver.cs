/*
 * Shows a scrollable message popup with two choices and a close path, and defers the caller's
 * reaction until the popup is destroyed. Open stores the message and up to three callbacks. Each
 * button handler records the choice in m_EventType and calls Close. OnDestroy then reads
 * m_EventType and runs the matching callback. Scrolling is off while opening or closing, and
 * OpenEnd turns it on.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PopupTakeOver : PopupBase
{
	private enum PopupResult
	{
		Close,
		DataSet,
		DataConnect
	}

	/// <summary>
	/// Defaults to Close, so if the popup is destroyed with no button pressed, OnDestroy runs the
	/// close callback.
	/// </summary>
	private PopupTakeOver.PopupResult m_EventType;

	[SerializeField]
	private Text m_MessageLbl;

	[SerializeField]
	private ScrollRect m_ScrollRect;

	[SerializeField]
	private UtilScrollRectSe m_ScrollRectSe;

	private Action m_closePopupDataSet;

	private Action m_closePopupDataConnect;

	private Action m_closeCallBack;

	protected override void OnDestroy()
	{
		base.OnDestroy();
		switch (this.m_EventType)
		{
		case PopupTakeOver.PopupResult.Close:
			if (this.m_closeCallBack != null)
			{
				this.m_closeCallBack();
			}
			break;
		case PopupTakeOver.PopupResult.DataSet:
			if (this.m_closePopupDataSet != null)
			{
				this.m_closePopupDataSet();
			}
			break;
		case PopupTakeOver.PopupResult.DataConnect:
			if (this.m_closePopupDataConnect != null)
			{
				this.m_closePopupDataConnect();
			}
			break;
		}
	}

	public override void OpenEnd()
	{
		base.OpenEnd();
		this.m_ScrollRectSe.ScrollEnabled = true;
	}

	public void OnClickDataSet()
	{
		this.m_ScrollRectSe.ScrollEnabled = false;
		SoundManager.PlaySE(2u, false);
		this.m_EventType = PopupTakeOver.PopupResult.DataSet;
		this.Close();
	}

	public void OnClosePopup()
	{
		this.m_ScrollRectSe.ScrollEnabled = false;
		SoundManager.PlaySE(3u, false);
		this.m_EventType = PopupTakeOver.PopupResult.Close;
		this.Close();
	}

	public void OnClickDataConnect()
	{
		this.m_ScrollRectSe.ScrollEnabled = false;
		SoundManager.PlaySE(2u, false);
		this.m_EventType = PopupTakeOver.PopupResult.DataConnect;
		this.Close();
	}

	public void Open(string titleTextKey, string message, Action closeCallBack1, Action closeCallBack2, Action closeCallBack3 = null)
	{
		this.m_ScrollRectSe.ScrollEnabled = false;
		this.m_MessageLbl.text = message;
		// Null arguments leave any callback from an earlier Open in place instead of clearing it.
		if (closeCallBack1 != null)
		{
			this.m_closePopupDataSet = closeCallBack1;
		}
		if (closeCallBack2 != null)
		{
			this.m_closePopupDataConnect = closeCallBack2;
		}
		if (closeCallBack3 != null)
		{
			this.m_closeCallBack = closeCallBack3;
		}
		// Resets the scroll view to the top of the message.
		this.m_ScrollRect.verticalNormalizedPosition = 1f;
		base.gameObject.SetActive(true);
		this.Open(titleTextKey, new Action(this.OnClosePopup));
	}
}
