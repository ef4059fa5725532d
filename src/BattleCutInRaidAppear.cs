/*
 * Plays a raid-appearance cut-in. Initialize spawns the animated prefab under this object, keeps
 * it hidden, optionally sets a character sprite, and stores a whiteout callback from the hash.
 * TimeLine then shows the prefab, plays sounds, fires the callback at most once after a countdown,
 * and ends when the animation finishes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BattleCutInRaidAppear : BattleCutInBase
{
	[SerializeField]
	protected GameObject m_CutInRaidApperPref;

	private CutInChild m_CutInChild;

	private Action m_WhiteoutStartCallback;

	private Animator m_Animator;

	public override void FirstInitialize()
	{
		base.FirstInitialize();
	}

	public override void Initialize(Hashtable hash, Action endCallback = null)
	{
		base.Initialize(hash, endCallback);
		GameObject gameObject = UnityEngine.Object.Instantiate(m_CutInRaidApperPref);
		m_Animator = gameObject.GetComponent<Animator>();
		UtilBattle.AttachObject(m_Animator.gameObject, base.transform);
		m_CutInChild = m_Animator.gameObject.GetComponent<CutInChild>();
		m_Animator.gameObject.SetActive(false);
		// The hash needs a non-null Action under this key, since TimeLine invokes it with no
		// check.
		m_WhiteoutStartCallback = (Action)hash["WhiteoutStCb"];
		if (hash.ContainsKey("raid_spr"))
		{
			ImageHelper.SetAtlasSprite(m_CutInChild.CharaImg, (Sprite)hash["raid_spr"], true);
			m_CutInChild.CharaImg.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, -450f, 0f);
		}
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
		SoundManager.PlayJingle(5u);
		SoundManager.PlaySE(1021u, false);
		m_Animator.gameObject.SetActive(true);
		// The countdown drops by FlickSettings.Update each frame. The callback fires on the first
		// frame it goes below zero, so if the animation ends first it never fires.
		float e_Cnt = 1.9666667f;
		bool AppearCutin = false;
		bool isEnd = false;
		while (!isEnd)
		{
			isEnd = AnimCheckEnd();
			e_Cnt -= FlickSettings.Update;
			if (!AppearCutin && 0f > e_Cnt)
			{
				AppearCutin = true;
				m_WhiteoutStartCallback();
			}
			yield return null;
		}
		m_Animator.gameObject.SetActive(false);
		End();
	}

	private bool AnimCheckEnd()
	{
		// A normalizedTime of 1 means layer 0's current state has played one full length.
		if (m_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
		{
			return true;
		}
		return false;
	}
}
