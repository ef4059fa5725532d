using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Evolution confirmation: title, message, OK (runs the callback once the popup is gone) and cancel.
/// </summary>
public class PopupEvolutionConfirmation : PopupBase
{
	[SerializeField]
	private Text m_Message;

	private Action m_OnOk;
	private bool m_IsOk;

	public void Open(string title, string message, Action callbackOk)
	{
		m_OnOk = callbackOk;
		m_Message.text = message;
		gameObject.SetActive(true);
		Open(title, OnClickCancel);
	}

	public void OnClickOK()
	{
		SoundManager.PlaySE(SoundManager.SoundFile.CMN_OK, false);
		m_IsOk = true;
		Close();
	}

	public void OnClickCancel()
	{
		SoundManager.PlaySE(SoundManager.SoundFile.CMN_CANCEL, false);
		Close();
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (m_IsOk && m_OnOk != null)
		{
			m_OnOk();
		}
	}
}
