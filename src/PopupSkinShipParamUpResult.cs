/*
 * Shows a popup with a message and, when closed, plays a sound and applies tutorial steps before
 * closing. A callback passed to Open is stored and run when the object is destroyed, not at close.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PopupSkinShipParamUpResult : PopupBase
{
	public void ClosePopup()
	{
		SoundManager.PlaySE(6U, false);
		if (TutorialManager.IsFirstProgress(TutorialManager.TutorialProgress.SkinshipResultMapDesc))
		{
			SingletonMonoBehaviour<TutorialManager>.Instance.ShowTouchGuard();
		}
		else if (TutorialManager.IsSeccondProgress(TutorialManager.ProgressStepInfo.SkinshipAwaking))
		{
			// The back key is locked only once the close has finished.
			this.Closed += delegate(PopupBase popup)
			{
				InputManager.BackKeyEventLock(true);
			};
		}
		base.Close();
	}

	public void Open(string title, string message, Action onClose = null)
	{
		// A null argument keeps any callback stored earlier.
		if (onClose != null)
		{
			this.m_OnClose = onClose;
		}
		this.m_MessageLbl.text = message;
		base.gameObject.SetActive(true);
		// ClosePopup becomes the close handler.
		this.Open(title, new Action(this.ClosePopup));
		SoundManager.PlaySE(66U, false);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (this.m_OnClose != null)
		{
			this.m_OnClose();
		}
	}

	[SerializeField]
	private Text m_MessageLbl;

	private Action m_OnClose;
}
