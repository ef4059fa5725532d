/*
 * Shows a story name in a popup and records whether the player confirmed or dismissed it. Open
 * stores both callbacks and passes ClosePopup to the base popup as its close action. YesPopup and
 * ClosePopup set the result and close. OnDestroy later runs the callback that matches the result.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PopupSkinShipReleaseStoryList : PopupBase
{
	private enum PopupResult
	{
		Close = 0,
		Enter = 1,
	}

	/// <summary>
	/// Defaults to Close (0), so a popup destroyed without YesPopup still runs the close callback.
	/// </summary>
	private PopupSkinShipReleaseStoryList.PopupResult m_Result;

	[SerializeField]
	private Text m_StoryNameLbl;

	private Action m_OnEnter;

	private Action m_OnClose;

	public void YesPopup()
	{
		SoundManager.PlaySE(2u, false);
		this.m_Result = PopupSkinShipReleaseStoryList.PopupResult.Enter;
		base.Close();
	}

	public void Open(string title, string storyName, Action onEnter, Action onClose)
	{
		this.m_StoryNameLbl.text = storyName;
		this.m_OnEnter = onEnter;
		this.m_OnClose = onClose;
		ScreenManager.LoadingSubCount();
		base.Open(title, new Action(this.ClosePopup));
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();

		// Callbacks run only after base.OnDestroy, so the chosen action starts after the popup's
		// own teardown.
		if (this.m_Result == PopupSkinShipReleaseStoryList.PopupResult.Enter)
		{
			if (this.m_OnEnter != null)
			{
				// This flag is set only on the enter path, just before onEnter runs.
				ScreenManager.FNOHEOJKIOF = true;
				this.m_OnEnter.Invoke();
			}
		}

		else if (this.m_Result == PopupSkinShipReleaseStoryList.PopupResult.Close && this.m_OnClose != null)
		{
			this.m_OnClose.Invoke();
		}
	}

	public void ClosePopup()
	{
		SoundManager.PlaySE(6u, false);
		this.m_Result = PopupSkinShipReleaseStoryList.PopupResult.Close;
		base.Close();
	}
}
