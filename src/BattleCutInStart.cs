/*
 * Shows a battle-start cut-in with the stage title and number. Initialize fills the texts from the
 * hashtable and resets the mask and fades, and TimeLine then widens the mask, shows the group,
 * waits for the child animation and calls End.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class BattleCutInStart : BattleCutInBase
{
	[SerializeField]
	private Text m_StageNameText;

	[SerializeField]
	private Text m_StageName_AText;

	[SerializeField]
	private Text m_StageNumText;

	[SerializeField]
	private Text m_StageNum_AText;

	[SerializeField]
	private RectTransform m_MaskRect;

	[SerializeField]
	private CanvasGroup m_MaskCanvasGroup;

	[SerializeField]
	private CanvasGroup m_CanvasGroup;

	[SerializeField]
	private Outline m_StageNameOutline;

	[SerializeField]
	private CutInChild m_CutInChild;

	private string m_stageName;

	public override void Initialize(Hashtable hash, Action endCallback = null)
	{
		m_stageName = (string)hash["title"];
		m_StageNameText.text = m_stageName;
		m_StageName_AText.text = m_stageName;
		string text = (string)hash["num"];
		m_StageNumText.text = text;
		m_StageNum_AText.text = text;
		// Stops any running child animation before the reset below.
		m_CutInChild.StopAnim();
		Initialize(endCallback);
	}

	public override void Initialize(Action endCallback = null)
	{
		base.Initialize(endCallback);
		// Zero width hides the masked content until TimeLine widens it, and the height is kept.
		m_MaskRect.sizeDelta = new Vector2(0f, m_MaskRect.sizeDelta.y);
		m_MaskCanvasGroup.alpha = 1f;
		m_CanvasGroup.alpha = 0f;
	}

	public override void Display()
	{
		base.Display();
	}

	public override void Hide()
	{
		base.Hide();
	}

	protected override IEnumerator TimeLine()
	{
		yield return UtilBattle.CreateWaitForSeconds(0.3f);
		Vector2 maskSize = m_MaskRect.sizeDelta;
		// Grows the mask width from 0 to 1334 over 0.2 seconds, writing each value back through
		// the local copy because sizeDelta is a struct.
		yield return StartCoroutine(UtilBattle.ChangeValue(0f, 1334f, 0.2f, delegate(float v)
		{
			maskSize.x = v;
			m_MaskRect.sizeDelta = maskSize;
		}, null));
		m_CanvasGroup.alpha = 1f;
		m_CutInChild.PlayAnim("Play", 0f);
		// Waits one frame after PlayAnim before polling CheckEnd.
		yield return null;
		while (!m_CutInChild.CheckEnd())
		{
			yield return null;
		}
		yield return UtilBattle.CreateWaitForSeconds(0.3f);
		// Runs 0.3 seconds after the child animation reports its end.
		End();
	}
}
