using UnityEngine;
using UnityEngine.UI;
using System;

public class PopupDataConfirm : PopupBase
{
	/// <summary>
	///   <para>Hold Type Of Close Button Is Use.(Left Or Center)</para>
	/// </summary>
	public enum ButtonLayout
	{
		BOTH = 1,
		CENTER
	}

	/// <summary>
	///   <para>The enum flag to control separate Api Control will pass to it.</para>
	/// </summary>
	public enum TextColor
	{
		RED = 1,
		GREEN
	}

	public enum PopupResult
	{
		Close = 0,
		Enter = 1
	}

	private PopupResult m_PopupResult = PopupResult.Close;

	[SerializeField]
	private Text m_MessageLbl;

	[SerializeField]
	private GameObject[] m_Buttons;

	[SerializeField]
	private ScrollRect m_ScrollRect;

	[SerializeField]
	private UtilScrollRectSe m_ScrollRectSe;

	[SerializeField]
	private SwitchObject m_YesBtnSwitch;

	private Action m_CloseAction;

	private Action m_EnterAction;

	public void OnClickOk()
	{
		m_ScrollRectSe.ScrollEnabled = false;
		SoundManager.PlaySE(3u, false);
		m_PopupResult = PopupResult.Enter;
		base.Close();
	}

	// the same opening under the names the other openers use
	public void ShowDialogFirstLoop(string title, string message_text, int type, int api_cont, Action onEnter = null, Action onClose = null) { Open(title, message_text, type, api_cont, onEnter, onClose); }
	public void ShowDialogCenterAlt(string title, string message_text, int type, int api_cont, Action onEnter = null, Action onClose = null) { Open(title, message_text, type, api_cont, onEnter, onClose); }
	public void ShowDialogStepZero(string title, string message_text, int type, int api_cont, Action onEnter = null, Action onClose = null) { Open(title, message_text, type, api_cont, onEnter, onClose); }

	/// <summary>
	///   <para>Open popup data confirm.</para>
	/// </summary>
	/// <param name="title">Title.</param>
	/// <param name="message_text">Message text.</param>
	/// <param name="type">Show Button Count.</param>
	/// <param name="api_cont">Selecct btn use api control check.</param>
	/// <param name="onEnter = null">Click ok Return event.</param>
	/// <param name="onClose = null">Click no Return event.</param>
	public void Open(string title, string message_text, int type, int api_cont, Action onEnter = null, Action onClose = null)
	{
		// Scrolling stays off until OpenEnd, so the list cannot move during the opening animation.
		m_ScrollRectSe.ScrollEnabled = false;
		m_MessageLbl.text = message_text;
		if (m_Buttons != null)
		{
			for (int i = 0; i < m_Buttons.Length; i++)
			{
				// A type other than 1 or 2 matches no case, so every button keeps its previous
				// active state.
				switch ((ButtonLayout)type)
				{
				case ButtonLayout.BOTH:
					// BOTH shows buttons 0 and 2 and hides the rest; CENTER shows only button 1.
					// With fewer than three buttons the unmatched slots are simply never shown.
					if (i == 0 || i == 2)
					{
						m_Buttons[i].SetActive(true);
					}
					else
					{
						m_Buttons[i].SetActive(false);
					}
					break;
				case ButtonLayout.CENTER:
					if (i == 1)
					{
						m_Buttons[i].SetActive(true);
					}
					else
					{
						m_Buttons[i].SetActive(false);
					}
					break;
				}
			}
		}
		m_YesBtnSwitch.IsOn = api_cont == 1;
		// A null argument leaves any callback set by an earlier Open in place rather than clearing
		// it.
		if (onEnter != null)
		{
			m_EnterAction = onEnter;
		}
		if (onClose != null)
		{
			m_CloseAction = onClose;
		}
		// 1 is the top of the content, so every open starts at the first line of the message.
		m_ScrollRect.verticalNormalizedPosition = 1f;
		base.gameObject.SetActive(true);
		// Passing OnClickNo means the base close path records a Close result and plays the same
		// sound as the no button.
		Open(title, OnClickNo);
	}

	public override void OpenEnd()
	{
		base.OpenEnd();
		m_ScrollRectSe.ScrollEnabled = true;
	}

	public void OnClickNo()
	{
		m_ScrollRectSe.ScrollEnabled = false;
		SoundManager.PlaySE(3u, false);
		m_PopupResult = PopupResult.Close;
		base.Close();
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		switch (m_PopupResult)
		{
		case PopupResult.Close:
			if (m_CloseAction != null)
			{
				m_CloseAction();
			}
			break;
		case PopupResult.Enter:
			if (m_EnterAction != null)
			{
				m_EnterAction();
			}
			break;
		}
	}

	/// <summary>
	///   <para>Called when you Click on an event of YesButton.Receive Result.</para>
	/// </summary>
	public void OnClickYes()
	{
		m_ScrollRectSe.ScrollEnabled = false;
		SoundManager.PlaySE(2u, false);
		m_PopupResult = PopupResult.Enter;
		base.Close();
	}

	public void ClosePopup()
	{
		m_ScrollRectSe.ScrollEnabled = false;
		SoundManager.PlaySE(6u, false);
		m_PopupResult = PopupResult.Close;
		base.Close();
	}
}
