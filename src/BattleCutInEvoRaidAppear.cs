/*
 * Plays a raid boss appearance cut-in. Initialize creates the animated prefab under this
 * transform, keeps it hidden, stores a callback and optionally sets two character sprites.
 * TimeLine then shows it, plays sounds, fires the callback once partway through, waits for the
 * layer-0 animation to finish, hides it and calls End. Initialize must run first, since TimeLine
 * uses the animator and the callback it sets.
 */
using System;
using System.Collections;
using UnityEngine;

public class BattleCutInEvoRaidAppear : BattleCutInBase
{
	[SerializeField]
	protected GameObject m_CutInRaidApperPref;

	private CutInChild mCutInChild;

	private Action mPostWhiteoutStartCallback;

	private Animator mAnimator;

	public override void Initialize(Hashtable ht, Action callback = null)
	{
		base.Initialize(ht, callback);
		int num = (int)ht["raid_boss_type"];
		mAnimator = UnityEngine.Object.Instantiate(m_CutInRaidApperPref).GetComponent<Animator>();
		UtilBattle.AttachObject(mAnimator.gameObject, base.transform);
		mCutInChild = mAnimator.gameObject.GetComponent<CutInChild>();
		// Kept inactive so the animation does not start until TimeLine activates it.
		mAnimator.gameObject.SetActive(value: false);
		mPostWhiteoutStartCallback = (Action)ht["WhiteoutStCb"];
		if (ht.ContainsKey("raid_spr"))
		{
			ImageHelper.SetAtlasSprite(mCutInChild.CharaImgs[0], (Sprite)ht["raid_spr"], true);
			mCutInChild.CharaImgs[0].gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, -450f, 0f);
		}
		if (ht.ContainsKey("evo_raid_spr"))
		{
			ImageHelper.SetAtlasSprite(mCutInChild.CharaImgs[1], (Sprite)ht["evo_raid_spr"], true);
			mCutInChild.CharaImgs[1].gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, -450f, 0f);
		}
	}

	protected override IEnumerator TimeLine()
	{
		SoundManager.PlayJingle(5u);
		SoundManager.PlaySE(1021u, false);
		mAnimator.gameObject.SetActive(value: true);
		// Reduced by FlickSettings.Update each frame; the callback fires on the first frame the
		// value drops below zero.
		float num = 1.9666667f;
		bool isCalled = false;
		bool isEnd = false;
		do
		{
			isEnd = IsAnimationEnd();
			num -= FlickSettings.Update;
			if (!isCalled && num < 0f)
			{
				isCalled = true;
				mPostWhiteoutStartCallback();
			}
			yield return null;
		}
		while (!isEnd);
		mAnimator.gameObject.SetActive(value: false);
		End();
	}

	private bool IsAnimationEnd()
	{
		// A normalizedTime of 1 means the current state has played through once.
		if (mAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
		{
			return true;
		}
		return false;
	}

	public override void Display()
	{
		base.Display();
	}

	public override void Hide()
	{
		base.Hide();
	}

	public override void FirstInitialize()
	{
		base.FirstInitialize();
	}
}
