/*
 * Shows the loss cut-in: the child cut-in is built once from a prefab, the background stays hidden
 * until the timeline starts, and then a sound plays and completion is reported after three
 * seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BattleCutInLose : BattleCutInBase
{
	public override void FirstInitialize()
	{
		base.FirstInitialize();
		this.m_CutInChild = GameObject.Instantiate<GameObject>(this.m_CutInLosePref).GetComponent<CutInChild>();
		UtilBattle.AttachObject(this.m_CutInChild.gameObject, base.transform);
	}

	public override void Initialize(Hashtable hash, Action endCallback = null)
	{
		// The hashtable is ignored; only the end callback is passed on.
		base.Initialize(endCallback);
	}

	public override void Display()
	{
		// Background and child start hidden, so nothing shows before the timeline runs.
		this.m_BGGroup.gameObject.SetActive(false);
		this.m_CutInChild.hide();
		base.Display();
	}

	public override void Hide()
	{
		base.Hide();
	}

	public override void Skip()
	{
		base.Skip();
		// Reactivated after the base skip so the background ends up shown.
		base.gameObject.SetActive(true);
		this.m_BGGroup.gameObject.SetActive(true);
	}

	protected override IEnumerator TimeLine()
	{
		FlickSettings.FIDOBAMOFHG = 1f;
		this.m_BGGroup.gameObject.SetActive(true);
		this.m_CutInChild.disp(false);
		SoundManager.PlaySE(23u, false);
		yield return UtilBattle.CreateWaitForSeconds(3f);
		if (this.m_endCallback != null)
		{
			this.m_endCallback();
		}
	}

	[SerializeField]
	private CanvasGroup m_BGGroup;

	[SerializeField]
	protected GameObject m_CutInLosePref;

	private CutInChild m_CutInChild;
}
