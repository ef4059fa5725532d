/*
 * Shows a message popup with up to two text labels, buttons arranged by an int layout code, a tap
 * area and an optional switch, and remembers whether the user confirmed or closed it. Open,
 * ShowPartialButtons and ShowWithButtonMask each write the texts, toggle the buttons, store the
 * two callbacks and activate the object before calling the base Open. They differ in how layout
 * codes map to visible buttons and in the action handed to the base. Each press handler plays a
 * sound, sets _selectButtonType and calls Close. OnDestroy, or OnDialogResultClosed, then runs the
 * Enter or Close callback that matches.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class PopupCommonConfirmMessage : PopupBase
{
	/// <summary>
	/// Defaults to Close (0), so a popup destroyed without any press takes the close-callback
	/// branch.
	/// </summary>
	PopupCommonConfirmMessage.ConfirmResult _selectButtonType;
	[SerializeField]
	private Text m_MessageLbl1;
	[SerializeField]
	private Text m_MessageLbl2;
	[SerializeField]
	private GameObject[] m_ButtonObjs;
	[SerializeField]
	private GameObject m_TouchObj;
	[SerializeField]
	private SwitchObject m_SwitchYesBtnObj;
	[SerializeField]
	private Image m_WindowImage;

	/// <summary>
	/// An Open variant replaces these only when given a non-null value, so passing null keeps a
	/// callback from an earlier call.
	/// </summary>
	Action onClosedClose;
	Action onClosedEnter;

	/// <summary>
	/// Each press handler follows this pattern and differs only in the sound and whether the result
	/// is Close or Enter. The result is stored before Close so the destroy-time dispatch sees it.
	/// </summary>
	public void PressCancel()
	{
		SoundManager.PlaySE(6);
		_selectButtonType = PopupCommonConfirmMessage.ConfirmResult.Close;
		Close();
	}

	public void PressEnter()
	{
		SoundManager.PlaySE(6, true);
		_selectButtonType = PopupCommonConfirmMessage.ConfirmResult.Enter;
		Close();
	}

	/// <summary>
	/// raycastTarget decides whether the window image receives UI pointer raycasts; the other
	/// Raycast methods below make the same single assignment.
	/// </summary>
	public void ToggleWindowRaycast(bool isEnabled)
	{
		this.m_WindowImage.raycastTarget = isEnabled;
	}

	public void OnClickOk()
	{
		SoundManager.PlaySE(3);
		_selectButtonType = PopupCommonConfirmMessage.ConfirmResult.Close;
		Close();
	}

	public void PressEnterQuiet()
	{
		SoundManager.PlaySE(1);
		_selectButtonType = PopupCommonConfirmMessage.ConfirmResult.Enter;
		Close();
	}

	public void PressCancelLoud()
	{
		SoundManager.PlaySE(4, true);
		_selectButtonType = PopupCommonConfirmMessage.ConfirmResult.Close;
		Close();
	}

	public void OnClickYes()
	{
		SoundManager.PlaySE(2);
		_selectButtonType = PopupCommonConfirmMessage.ConfirmResult.Enter;
		Close();
	}

	public void PressCancelSilent()
	{
		SoundManager.PlaySE(8);
		_selectButtonType = PopupCommonConfirmMessage.ConfirmResult.Close;
		Close();
	}

	/// <summary>
	/// buttonLayout is cast to ButtonLayout, whose values start at 1, so the default 1 means NONE:
	/// every button hidden and the tap area shown.
	/// </summary>
	public void Open(string title, string message, string subMessage = null, int buttonLayout = 1, Action onClose = null, Action onEnter = null, int yesButtonState = 1)
	{
		this.m_MessageLbl1.text = message;
		if (this.m_MessageLbl2 != null)
		{
			this.m_MessageLbl2.text = subMessage;
		}
		if (this.m_ButtonObjs != null)
		{
			for (int i = 0; i < this.m_ButtonObjs.Length; i++)
			{
				// The switch runs once per button, so with an empty array the tap area is left as
				// it was. A code outside 1 to 3, such as 0, matches no case and changes nothing.
				switch ((PopupCommonConfirmMessage.ButtonLayout)buttonLayout)
				{
				case PopupCommonConfirmMessage.ButtonLayout.NONE:
					this.m_ButtonObjs[i].gameObject.SetActive(false);
					this.m_TouchObj.SetActive(true);
					break;
				// With three buttons, layout 2 shows indexes 0 and 2 and hides 1; layout 3 below
				// shows only index 1.
				case PopupCommonConfirmMessage.ButtonLayout.BOTH:
					if (i == 0 || i == 2)
					{
						this.m_ButtonObjs[i].gameObject.SetActive(true);
					}
					else
					{
						this.m_ButtonObjs[i].gameObject.SetActive(false);
					}
					this.m_TouchObj.SetActive(false);
					break;
				case PopupCommonConfirmMessage.ButtonLayout.CENTER:
					if (i == 1)
					{
						this.m_ButtonObjs[i].gameObject.SetActive(true);
					}
					else
					{
						this.m_ButtonObjs[i].gameObject.SetActive(false);
					}
					this.m_TouchObj.SetActive(false);
					break;
				}
			}
		}
		// The switch is hidden for state 0 and shown otherwise; HEMABLEMLCB is true only for 1, so
		// state 2 shows it with false.
		if (this.m_SwitchYesBtnObj != null)
		{
			this.m_SwitchYesBtnObj.gameObject.SetActive(yesButtonState != 0);
			this.m_SwitchYesBtnObj.HEMABLEMLCB = (yesButtonState == 1);
		}
		if (onClose != null)
		{
			this.onClosedClose = onClose;
		}
		if (onEnter != null)
		{
			this.onClosedEnter = onEnter;
		}
		// The object is activated before the base Open, which is handed ClosePopup, an action that
		// records Close.
		base.gameObject.SetActive(true);
		Open(title, new System.Action(this.ClosePopup));
	}

	/// <summary>
	/// After base teardown, the Enter branch sets ScreenManager.FNOHEOJKIOF to true just before the
	/// enter callback. The flag is left unchanged when that callback is null or the result is
	/// Close.
	/// </summary>
	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (_selectButtonType == PopupCommonConfirmMessage.ConfirmResult.Enter)
		{
			if (this.onClosedEnter != null)
			{
				ScreenManager.FNOHEOJKIOF = true;
				this.onClosedEnter();
			}
		}
		else if (_selectButtonType == PopupCommonConfirmMessage.ConfirmResult.Close && this.onClosedClose != null)
		{
			this.onClosedClose();
		}
	}

	/// <summary>
	/// The loop starts at 1, so button 0 keeps its earlier state. Code 0 hides the rest and the tap
	/// area, NONE (1) shows them all, BOTH (2) hides them all and shows the tap area, and CENTER
	/// (3) changes nothing.
	/// </summary>
	public void ShowPartialButtons(string title, string message, string subMessage = null, int buttonLayout = 1, Action onClose = null, Action onEnter = null, int yesButtonState = 1)
	{
		this.m_MessageLbl1.text = message;
		if (this.m_MessageLbl2 != null)
		{
			this.m_MessageLbl2.text = subMessage;
		}
		if (this.m_ButtonObjs != null)
		{
			for (int i = 1; i < this.m_ButtonObjs.Length; i++)
			{
				PopupCommonConfirmMessage.ButtonLayout layout = (PopupCommonConfirmMessage.ButtonLayout)buttonLayout;
				switch (layout)
				{
				case 0:
					this.m_ButtonObjs[i].gameObject.SetActive(false);
					this.m_TouchObj.SetActive(false);
					break;
				case PopupCommonConfirmMessage.ButtonLayout.NONE:
					if (i == 0 || i == 1)
					{
						this.m_ButtonObjs[i].gameObject.SetActive(true);
					}
					else
					{
						this.m_ButtonObjs[i].gameObject.SetActive(true);
					}
					this.m_TouchObj.SetActive(false);
					break;
				case PopupCommonConfirmMessage.ButtonLayout.BOTH:
					if (i == 0)
					{
						this.m_ButtonObjs[i].gameObject.SetActive(false);
					}
					else
					{
						this.m_ButtonObjs[i].gameObject.SetActive(false);
					}
					this.m_TouchObj.SetActive(true);
					break;
				}
			}
		}
		if (this.m_SwitchYesBtnObj != null)
		{
			// In this variant the switch is shown only for yesButtonState 1, while IsOn
			// receives true only for 0. A shown switch is therefore always given false.
			this.m_SwitchYesBtnObj.gameObject.SetActive((yesButtonState == 1) != false);
			this.m_SwitchYesBtnObj.IsOn = (yesButtonState == 0);
		}
		if (onClose != null)
		{
			this.onClosedClose = onClose;
		}
		if (onEnter != null)
		{
			this.onClosedEnter = onEnter;
		}
		base.gameObject.SetActive(true);
		// Like Open, this hands ClosePopup to the base, so that action records Close.
		Open(title, new System.Action(this.ClosePopup));
	}

	public void ClosePopup()
	{
		SoundManager.PlaySE(6);
		_selectButtonType = PopupCommonConfirmMessage.ConfirmResult.Close;
		Close();
	}

	public void CloseAsDismissed()
	{
		SoundManager.PlaySE(3);
		_selectButtonType = PopupCommonConfirmMessage.ConfirmResult.Close;
		Close();
	}

	public void EnableWindowRaycast(bool isEnabled)
	{
		this.m_WindowImage.raycastTarget = isEnabled;
	}

	public void ApplyWindowRaycast(bool isEnabled)
	{
		this.m_WindowImage.raycastTarget = isEnabled;
	}

	public void UpdateWindowRaycast(bool isEnabled)
	{
		this.m_WindowImage.raycastTarget = isEnabled;
	}

	public void SetWindowRaycastTarget(bool isEnabled)
	{
		this.m_WindowImage.raycastTarget = isEnabled;
	}

	public void PressOkSilent()
	{
		SoundManager.PlaySE(8);
		_selectButtonType = PopupCommonConfirmMessage.ConfirmResult.Enter;
		Close();
	}

	public void PressOkAlt()
	{
		SoundManager.PlaySE(5);
		_selectButtonType = PopupCommonConfirmMessage.ConfirmResult.Enter;
		Close();
	}

	/// <summary>
	/// Code 0 hides every button and shows the tap area. NONE hides indexes 0 and 4 and shows the
	/// rest (with five buttons, 1 to 3 stay visible). BOTH shows all of them plus the tap area.
	/// CENTER matches no case.
	/// </summary>
	public void ShowWithButtonMask(string title, string message, string subMessage = null, int buttonLayout = 1, Action onClose = null, Action onEnter = null, int yesButtonState = 1)
	{
		this.m_MessageLbl1.text = message;
		if (this.m_MessageLbl2 != null)
		{
			this.m_MessageLbl2.text = subMessage;
		}
		if (this.m_ButtonObjs != null)
		{
			for (int i = 0; i < this.m_ButtonObjs.Length; i++)
			{
				PopupCommonConfirmMessage.ButtonLayout layout = (PopupCommonConfirmMessage.ButtonLayout)buttonLayout;
				switch (layout)
				{
				case 0:
					this.m_ButtonObjs[i].gameObject.SetActive(false);
					this.m_TouchObj.SetActive(true);
					break;
				case PopupCommonConfirmMessage.ButtonLayout.NONE:
					if (i == 0 || i == 4)
					{
						this.m_ButtonObjs[i].gameObject.SetActive(false);
					}
					else
					{
						this.m_ButtonObjs[i].gameObject.SetActive(true);
					}
					this.m_TouchObj.SetActive(false);
					break;
				case PopupCommonConfirmMessage.ButtonLayout.BOTH:
					if (i == 1)
					{
						this.m_ButtonObjs[i].gameObject.SetActive(true);
					}
					else
					{
						this.m_ButtonObjs[i].gameObject.SetActive(true);
					}
					this.m_TouchObj.SetActive(true);
					break;
				}
			}
		}
		// Same switch rule as ShowPartialButtons: shown only for state 1, with IsOn true only for
		// state 0.
		if (this.m_SwitchYesBtnObj != null)
		{
			this.m_SwitchYesBtnObj.gameObject.SetActive((yesButtonState == 1) != false);
			this.m_SwitchYesBtnObj.IsOn = (yesButtonState == 0);
		}
		if (onClose != null)
		{
			this.onClosedClose = onClose;
		}
		if (onEnter != null)
		{
			this.onClosedEnter = onEnter;
		}
		base.gameObject.SetActive(true);
		// Unlike the other two variants, the base receives PressEnter, so that action records
		// Enter and leads to the enter callback.
		Open(title, new System.Action(this.PressEnter));
	}

	public void PressBackCancel()
	{
		SoundManager.PlaySE(6);
		_selectButtonType = PopupCommonConfirmMessage.ConfirmResult.Close;
		Close();
	}

	public void PressBackConfirm()
	{
		SoundManager.PlaySE(3, true);
		_selectButtonType = PopupCommonConfirmMessage.ConfirmResult.Enter;
		Close();
	}

	public void PressOkPrimary()
	{
		SoundManager.PlaySE(0);
		_selectButtonType = PopupCommonConfirmMessage.ConfirmResult.Enter;
		Close();
	}

	public void OnClickNo()
	{
		SoundManager.PlaySE(3);
		_selectButtonType = PopupCommonConfirmMessage.ConfirmResult.Close;
		Close();
	}

	public void CloseAsNo()
	{
		SoundManager.PlaySE(3);
		_selectButtonType = PopupCommonConfirmMessage.ConfirmResult.Close;
		Close();
	}

	/// <summary>
	/// Repeats OnDestroy's dispatch after calling the base OnDestroy directly. If the override also
	/// runs later, the matching callback and flag assignment happen again.
	/// </summary>
	protected void OnDialogResultClosed()
	{
		base.OnDestroy();
		if (_selectButtonType == PopupCommonConfirmMessage.ConfirmResult.Enter)
		{
			if (this.onClosedEnter != null)
			{
				ScreenManager.FNOHEOJKIOF = true;
				this.onClosedEnter();
			}
		}
		else if (_selectButtonType == PopupCommonConfirmMessage.ConfirmResult.Close && this.onClosedClose != null)
		{
			this.onClosedClose();
		}
	}

	public void SetWindowsRaycast(bool isEnabled)
	{
		this.m_WindowImage.raycastTarget = isEnabled;
	}

	public enum LampColor
	{
		RED = 1,
		GREEN,
		NONE
	}

	/// <summary>
	/// Numbered from 1 so the int buttonLayout argument maps directly: 1 is NONE, 2 BOTH, 3 CENTER.
	/// Code 0 has no name, yet ShowPartialButtons and ShowWithButtonMask handle it.
	/// </summary>
	public enum ButtonLayout
	{
		NONE = 1,
		BOTH,
		CENTER
	}

	/// <summary>
	/// Close is 0, which is the default value _selectButtonType starts with.
	/// </summary>
	private enum ConfirmResult
	{
		Close = 0,
		Enter = 1
	}
}
