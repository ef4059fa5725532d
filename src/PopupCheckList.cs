/*
 * Fills three text labels for a two-choice popup, opens it through the base Open with an action
 * that presses button 0 or 1, and reports the choice to one bool callback. Each Open variant
 * stores the callback, writes the texts and differs only in which index its action passes to
 * OnButtonPressed. OnButtonPressed and the Choose methods record the index in _selectItemId, play
 * a sound and call Close. OnDestroy then hands the callback true only when that index is 1, while
 * the Report methods repeat that report, some testing for 0 instead.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class PopupCheckList : PopupBase
{
	[SerializeField][Header("--上側の説明文")]
	private Text m_TopDescription;
	[SerializeField][Header("--下側の説明文")]
	private Text m_BottomDescription;
	[SerializeField][Header("--リストテキスト")]
	private Text m_ListText;

	/// <summary>
	/// Set by every Open variant, each call replacing the last; OnDestroy and every Report method
	/// invoke it only when it is non-null.
	/// </summary>
	Action<bool> _onClosed;
	/// <summary>
	/// Starts at 0 and no Open variant resets it, so a reused popup keeps the previous index until
	/// a button is pressed again.
	/// </summary>
	int _selectItemId = 0;

	void Start ()
	{
	
	}

	/// <summary>
	/// Calls base.OnDestroy rather than the override, so the callback fires once here; it receives
	/// true when index 0 was chosen, the reverse of OnDestroy's test. If the override also runs
	/// later, the callback fires again.
	/// </summary>
	protected void ReportNotConfirmed()
	{
		base.OnDestroy();
		if(_onClosed != null)
		{
			_onClosed(_selectItemId == 0);
		}
	}

	private void PressSecondItem()
	{
		OnButtonPressed(1);
	}

	/// <summary>
	/// Same report as ReportNotConfirmed: true only for index 0.
	/// </summary>
	protected void ReportNotConfirmedOnHide()
	{
		base.OnDestroy();
		if(_onClosed != null)
		{
			_onClosed(_selectItemId == 0);
		}
	}

	/// <summary>
	/// Base teardown runs first, then the callback gets true only for index 1; after button 0, or
	/// with no press at all (index still 0), it gets false.
	/// </summary>
	protected override void OnDestroy()
	{
		base.OnDestroy();
		if(_onClosed != null)
		{
			_onClosed(_selectItemId == 1);
		}
	}

	/// <summary>
	/// The action handed to the base Open presses button 0, so if the base runs it, the callback
	/// later receives false.
	/// </summary>
	public void Open(string title, string topText, string bottomText, string listText, Action<bool> onClosed)
	{
		_onClosed = onClosed;
		m_TopDescription.text = topText;
		m_BottomDescription.text = bottomText;
		m_ListText.text = listText;
		Open(title, PressFirstItem);
	}

	/// <summary>
	/// Same as Open; its action also presses button 0.
	/// </summary>
	public void OpenCancelable(string title, string topText, string bottomText, string listText, Action<bool> onClosed)
	{
		_onClosed = onClosed;
		m_TopDescription.text = topText;
		m_BottomDescription.text = bottomText;
		m_ListText.text = listText;
		Open(title, PressFirstItemOnCancel);
	}

	/// <summary>
	/// Same as Open; its action also presses button 0.
	/// </summary>
	public void OpenDismissable(string title, string topText, string bottomText, string listText, Action<bool> onClosed)
	{
		_onClosed = onClosed;
		m_TopDescription.text = topText;
		m_BottomDescription.text = bottomText;
		m_ListText.text = listText;
		Open(title, PressFirstItemOnDismiss);
	}

	/// <summary>
	/// Every FinishOpening variant forwards to OpenEnd, which only calls the base version.
	/// </summary>
	public void FinishOpening()
	{
		OpenEnd();
	}

	public override void OpenEnd()
	{
		base.OpenEnd();
	}

	/// <summary>
	/// Same flow as OnButtonPressed with its own sounds. The index is stored before Close so any
	/// report triggered by closing reads the new value.
	/// </summary>
	protected void ChooseFirst(int buttonIndex)
	{
		base.OnButtonPressed(buttonIndex);
		_selectItemId = buttonIndex;
		if(_selectItemId == 0)
		{
			SoundManager.PlaySE(3, true);
		}
		else
		{
			SoundManager.PlaySE(6);
		}
		Close();
	}

	/// <summary>
	/// Same test as OnDestroy, true only for index 1, without running the override.
	/// </summary>
	protected void ReportConfirmed()
	{
		base.OnDestroy();
		if(_onClosed != null)
		{
			_onClosed(_selectItemId == 1);
		}
	}

	protected void ReportNotConfirmedOnBack()
	{
		base.OnDestroy();
		if(_onClosed != null)
		{
			_onClosed(_selectItemId == 0);
		}
	}

	/// <summary>
	/// Its action presses button 1, so if the base runs it, the callback ends up with true.
	/// </summary>
	public void OpenConfirmable(string title, string topText, string bottomText, string listText, Action<bool> onClosed)
	{
		_onClosed = onClosed;
		m_TopDescription.text = topText;
		m_BottomDescription.text = bottomText;
		m_ListText.text = listText;
		Open(title, PressSecondItemOnConfirm);
	}

	protected void ReportConfirmedOnBack()
	{
		base.OnDestroy();
		if(_onClosed != null)
		{
			_onClosed(_selectItemId == 1);
		}
	}

	private void PressFirstItemOnDismiss()
	{
		OnButtonPressed(0);
	}

	public void FinishOpeningDeferred()
	{
		OpenEnd();
	}

	private void PressFirstItem()
	{
		OnButtonPressed(0);
	}

	/// <summary>
	/// Same flow as ChooseFirst; only the sounds chosen per index differ.
	/// </summary>
	protected void ChooseSecond(int buttonIndex)
	{
		base.OnButtonPressed(buttonIndex);
		_selectItemId = buttonIndex;
		if(_selectItemId == 1)
		{
			SoundManager.PlaySE(4, true);
		}
		else
		{
			SoundManager.PlaySE(8);
		}
		Close();
	}

	public void FinishOpeningFromTimer()
	{
		OpenEnd();
	}

	private void PressFirstItemOnCancel()
	{
		OnButtonPressed(0);
	}

	protected void ChooseThird(int buttonIndex)
	{
		base.OnButtonPressed(buttonIndex);
		_selectItemId = buttonIndex;
		if(_selectItemId == 1)
		{
			SoundManager.PlaySE(0);
		}
		else
		{
			SoundManager.PlaySE(2);
		}
		Close();
	}

	/// <summary>
	/// Its action presses button 1, like OpenConfirmable, so the callback reports true.
	/// </summary>
	public void OpenWithReset(string title, string topText, string bottomText, string listText, Action<bool> onClosed)
	{
		_onClosed = onClosed;
		m_TopDescription.text = topText;
		m_BottomDescription.text = bottomText;
		m_ListText.text = listText;
		Open(title, PressSecondItem);
	}

	protected void ChooseFourth(int buttonIndex)
	{
		base.OnButtonPressed(buttonIndex);
		_selectItemId = buttonIndex;
		if(_selectItemId == 1)
		{
			SoundManager.PlaySE(6, true);
		}
		else
		{
			SoundManager.PlaySE(2);
		}
		Close();
	}

	private void PressSecondItemOnConfirm()
	{
		OnButtonPressed(1);
	}

	/// <summary>
	/// Plays sound 4 for either index, passing the extra flag only for index 1.
	/// </summary>
	protected void ChooseFifth(int buttonIndex)
	{
		base.OnButtonPressed(buttonIndex);
		_selectItemId = buttonIndex;
		if(_selectItemId == 1)
		{
			SoundManager.PlaySE(4, true);
		}
		else
		{
			SoundManager.PlaySE(4);
		}
		Close();
	}

	protected void ReportConfirmedOnHide()
	{
		base.OnDestroy();
		if(_onClosed != null)
		{
			_onClosed(_selectItemId == 1);
		}
	}

	public void FinishOpeningAfterFade()
	{
		OpenEnd();
	}

	public void FinishOpeningImmediate()
	{
		OpenEnd();
	}

	public void FinishOpeningOnShow()
	{
		OpenEnd();
	}

	/// <summary>
	/// The base handler runs first, then the index is stored and a sound is picked: 2 for index 1,
	/// 3 otherwise. Storing before Close lets the destroy-time report see this press.
	/// </summary>
	protected override void OnButtonPressed(int buttonIndex)
	{
		base.OnButtonPressed(buttonIndex);
		_selectItemId = buttonIndex;
		if(_selectItemId == 1)
		{
			SoundManager.PlaySE(2);
		}
		else
		{
			SoundManager.PlaySE(3);
		}
		Close();
	}

	/// <summary>
	/// Same as OpenDismissable: its action presses button 0.
	/// </summary>
	public void OpenWithDismiss(string title, string topText, string bottomText, string listText, Action<bool> onClosed)
	{
		_onClosed = onClosed;
		m_TopDescription.text = topText;
		m_BottomDescription.text = bottomText;
		m_ListText.text = listText;
		Open(title, PressFirstItemOnDismiss);
	}

	/// <summary>
	/// Same as Open: its action presses button 0.
	/// </summary>
	public void OpenWithCancel(string title, string topText, string bottomText, string listText, Action<bool> onClosed)
	{
		_onClosed = onClosed;
		m_TopDescription.text = topText;
		m_BottomDescription.text = bottomText;
		m_ListText.text = listText;
		Open(title, PressFirstItem);
	}

	public void FinishOpeningOnEnable()
	{
		OpenEnd();
	}

	protected void ChooseSixth(int buttonIndex)
	{
		base.OnButtonPressed(buttonIndex);
		_selectItemId = buttonIndex;
		if(_selectItemId == 0)
		{
			SoundManager.PlaySE(1);
		}
		else
		{
			SoundManager.PlaySE(8);
		}
		Close();
	}

	protected void ChooseSeventh(int buttonIndex)
	{
		base.OnButtonPressed(buttonIndex);
		_selectItemId = buttonIndex;
		if(_selectItemId == 1)
		{
			SoundManager.PlaySE(1);
		}
		else
		{
			SoundManager.PlaySE(4, true);
		}
		Close();
	}

	protected void ReportNotConfirmedOnSkip()
	{
		base.OnDestroy();
		if(_onClosed != null)
		{
			_onClosed(_selectItemId == 0);
		}
	}

	protected void ReportNotConfirmedOnEnd()
	{
		base.OnDestroy();
		if(_onClosed != null)
		{
			_onClosed(_selectItemId == 0);
		}
	}
}
