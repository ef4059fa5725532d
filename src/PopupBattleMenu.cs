/*
 * Pause menu for a battle: it shows the retire button only for some battle types, and each button
 * adds a follow-up to Closed before calling Close(). That follow-up opens the next popup or calls
 * the caller's close callback. Retire and skip both depend on BattleManager's last-turn check.
 */
using System;
using UnityEngine;

public class PopupBattleMenu : PopupBase
{
	[SerializeField]
	private GameObject m_RetireButtonObj;

	private Action m_BackKeyCallback;

	private Action m_CloseCallback;

	public void OnRetire()
	{
		// When the last-turn check returns true, retire does nothing and the menu stays open.
		if (!SingletonMonoBehaviour<BattleManager>.Instance.CheckLastTurnLater())
		{
			Closed = (Action<PopupBase>)Delegate.Combine(Closed, (Action<PopupBase>)delegate
			{
				PopupManager.ShowPopupBattleRetireConf(RetireBattle, DoNothing, m_CloseCallback);
			});
			Close();
		}
	}

	public void OnGameOption()
	{
		Closed = (Action<PopupBase>)Delegate.Combine(Closed, new Action<PopupBase>(ShowGameOptionOnClosed));
		Close();
	}

	public void OnSkip()
	{
		// When the last-turn check returns true, the menu still closes but Skip() is never called.
		if (SingletonMonoBehaviour<BattleManager>.Instance.CheckLastTurnLater())
		{
			CloseAndInvokeCallback();
			return;
		}
		SingletonMonoBehaviour<BattleManager>.Instance.Skip();
		CloseAndInvokeCallback();
	}

	private static void RetireBattle()
	{
		SingletonMonoBehaviour<BattleManager>.Instance.Retire();
	}

	public void Open(BattleManager.BattleType battleType, Action closeCallback, Action backKeyCallback)
	{
		m_CloseCallback = closeCallback;
		m_BackKeyCallback = backKeyCallback;
		if (battleType == BattleManager.BattleType.Normal)
		{
			m_RetireButtonObj.SetActive(value: true);
		}
		else
		{
			m_RetireButtonObj.SetActive(value: false);
		}
		string nextScenePopup = string.Empty;
		// OnScreen is passed as the open callback, so it also closes the menu through
		// CloseAndInvokeCallback.
		Open(nextScenePopup, OnScreen);
	}

	private static void DoNothing()
	{
	}

	private void CloseAndInvokeCallback()
	{
		Closed = (Action<PopupBase>)Delegate.Combine(Closed, (Action<PopupBase>)delegate
		{
			// There is no null check here, so Open must be given a non-null closeCallback before
			// any close path runs.
			m_CloseCallback();
		});
		Close();
	}

	public void OnScreen()
	{
		CloseAndInvokeCallback();
	}

	public void OnHiSpeed()
	{
		SingletonMonoBehaviour<BattleManager>.Instance.ChangeHiSpeedFlag();
		CloseAndInvokeCallback();
		// After the speed toggle, the stored back-key handler is pushed again and back-key input
		// is unlocked.
		InputManager.BackKeyEventPush(m_BackKeyCallback);
		InputManager.BackKeyEventLock(false);
	}

	private void ShowGameOptionOnClosed(PopupBase popup)
	{
		PopupManager.ShowPopupGameOption(m_CloseCallback);
	}
}
