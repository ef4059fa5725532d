/*
 * Shows a popup with held and required counts for two items, each text built from one localized
 * format string, and runs one of two caller-supplied callbacks when a button is pressed before
 * closing. Open must be called first, since it stores the callbacks and fills the texts. While the
 * tutorial is unfinished, no close action is passed to the base, and m_KeyButton goes to the
 * tutorial process once opening ends.
 */
using System;
using UnityEngine;

public class PopupUnlockStory : PopupBase
{
	[SerializeField]
	[Header("--所持課金アイテム数テキスト")]
	private UnityEngine.UI.Text m_HaveStoneText;

	[SerializeField]
	[Header("--使用課金アイテム数テキスト")]
	private UnityEngine.UI.Text m_UseStoneText;

	[SerializeField]
	[Header("--所持鍵アイテム数テキスト")]
	private UnityEngine.UI.Text m_HaveKeyText;

	[SerializeField]
	[Header("--使用鍵アイテム数テキスト")]
	private UnityEngine.UI.Text m_UseKeyText;

	[SerializeField]
	[Header("--チュートリアル用ボタン")]
	private GameObject m_KeyButton;

	private Action m_OnFirstButton;

	private Action m_OnSecondButton;

	private static string TitleText
	{
		get
		{
			return TextLocalizer.GetText(HelpTextKind.Menu, "mainstory_unlock_title", string.Empty);
		}
	}

	private static string UseCountFormat
	{
		get
		{
			return TextLocalizer.GetText(HelpTextKind.Menu, "mainstory_unlock_use", string.Empty);
		}
	}

	public void Open(int useStoneCount, int useKeyCount, Action onFirstButton, Action onSecondButton)
	{
		// The close action is Close only after the tutorial has ended, otherwise null.
		Open(TitleText, (!TutorialManager.IsNotEnded) ? new Action(Close) : null);
		m_OnFirstButton = onFirstButton;
		m_OnSecondButton = onSecondButton;
		// Each count is formatted as the single argument of the same format string.
		m_HaveStoneText.text = string.Format(UseCountFormat, new object[1] { UserSession.HCNICIEDCKE });
		m_HaveKeyText.text = string.Format(UseCountFormat, new object[1] { UserSession.BKIIMMODFHP });
		m_UseStoneText.text = string.Format(UseCountFormat, new object[1] { useStoneCount });
		m_UseKeyText.text = string.Format(UseCountFormat, new object[1] { useKeyCount });
	}

	public override void OpenEnd()
	{
		base.OpenEnd();
		if (TutorialManager.IsNotEnded)
		{
			TutorialManager.TutorialProcessRun(new object[1] { m_KeyButton });
		}
	}

	protected override void OnButtonPressed(int buttonIndex)
	{
		base.OnButtonPressed(buttonIndex);
		SoundManager.PlaySE(2u, false);
		// A null callback becomes a no-op; any index other than 0 or 1 runs no callback but still
		// closes.
		if (buttonIndex == 0)
		{
			(m_OnFirstButton ?? (() => { }))();
		}
		else if (buttonIndex == 1)
		{
			(m_OnSecondButton ?? (() => { }))();
		}
		Close();
	}
}
