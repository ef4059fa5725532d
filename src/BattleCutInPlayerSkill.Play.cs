/*
 * Plays a player skill cut-in as a coroutine in three variants, Play_0, Play_1 and Play_2, which
 * follow the same sequence with different timings, offsets, sound IDs and voice cues. Each slides
 * the character icon's parent, holds the icon at m_OriginIconPosition, shows the common skill
 * effect and waits for it to finish, then moves the icon out while setting its alpha to zero. Next
 * it sets up a left or right stand effect with m_CardStand and steps the skill effect's
 * CutInSkillSetting timeline frame by frame, checking hits, shakes, sounds and character hiding.
 * The variants share the class fields m_endCallback and m_PlayStandEff, and finish either by
 * calling the callback directly in continuous-log mode or by waiting for the stand effect, hiding,
 * calling End and resetting positions.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// プレイヤースキルの発動演出
/// </summary>
public partial class BattleCutInPlayerSkill : BattleCutInBase
{
	/// <summary>
	/// Variant 0; it yields, so it must be run through StartCoroutine or yielded from another
	/// coroutine.
	/// </summary>
	public IEnumerator Play_0(System.Action endCallback = null)
	{
		// Kept in a field; in continuous-log mode it is invoked at the end of this method.
		m_endCallback = endCallback;

		// Not yielded, so this slide runs alongside the 0.451 s wait below; with val = 1 the
		// parent lands at (233, 399 × 0.7299 − 51 × 0.01368 ≈ 290.53).
		StartCoroutine(UtilBattle.ChangeValue(0.55f, 1.28f, 1.91f, (val) =>
		{
			RectTransform rect = m_CharaIcon.charaParent.transform as RectTransform;
			rect.anchoredPosition = new Vector3(val * 233, val * (399 * 0.7299f - 51 * 0.01368f), 0);
		}));

		m_CharaIcon.SetCardSkillEffect(m_IconSkillEff);
		// Play_0 shows the icon effect from the start, whereas Play_1 and Play_2 hide it here.
		m_IconSkillEff.SetActive(true);
		yield return UtilBattle.CreateWaitForSeconds(0.451f);

		// The lambda ignores val, so every call writes the same origin position, full alpha and
		// unit scale while this yielded step runs.
		yield return StartCoroutine( UtilBattle.ChangeValue(0.51f, 1f, 0.64f, (val) =>
		{
			m_CharaIcon.transform.position = m_OriginIconPosition;
			m_CharaIcon.ChangeRootAlpha(1f);
			m_CharaIcon.SetIconScale(Vector3.one);
		}));

		SoundManager.PlaySE(73);
		yield return UtilBattle.CreateWaitForSeconds(0.69f);

		m_ComSkillEff.disp(true);
		// With val = 1 the parent ends at (258, 380 − 55 × 0.29444 ≈ 363.81).
		yield return StartCoroutine(UtilBattle.ChangeValue(0.87f, 1.59f, 0.64f, (val) =>
		{
			RectTransform rect = m_CharaIcon.charaParent.transform as RectTransform;
			rect.anchoredPosition = new Vector3(val * 258, val * (380 * 1 - 55 * 0.29444f), 0);
		}));

		SoundManager.PlaySE(15, true);
		m_IconSkillEff.SetActive(true);
		m_ComSkillEff.disp(false);

		// A character ID of zero or less skips the voice, and skill types not listed in either
		// branch get no voice.
		if (m_CharaID > 0)
		{
			if (m_SkillType == BattleConfig.BattleSkillType.PlayerBuff || m_SkillType == BattleConfig.BattleSkillType.EnemyBuff)
			{
				UtilBattle.PlayVoice(BattleConfig.VoiceCue.SKILL1, m_CharaID);
			}
			else if (m_SkillType == BattleConfig.BattleSkillType.PlayerAttack || m_SkillType == BattleConfig.BattleSkillType.Break)
			{
				UtilBattle.PlayVoice(BattleConfig.VoiceCue.ATTACK1, m_CharaID);
			}
		}

		// Polled once per frame; the cut-in does not continue until the common effect reports its
		// end.
		while (!m_ComSkillEff.CheckEnd())
		{
			yield return null;
		}

		m_ComSkillEff.hide();
		yield return StartCoroutine(UtilBattle.ChangeValue(0.78f, 1f, 0.35f, (val) =>
		{
			// Example: val = 0 gives pos.x = 258, so the world position is (3.45, 0.8, 0.645); val
			// = 1 gives pos.x = 418 and pos.y = 340 − 608 × 0.27058 ≈ 175.49, so (5.05, ≈2.55,
			// 1.045).
			Vector3 pos = new Vector3(258 + val * 160, val * (340 - 608 * 0.27058f), 0);
			m_CharaIcon.transform.position = new Vector3(0.87f + pos.x * 0.01f, 0.8f + pos.y * 0.01f, 0.25f * pos.x * 0.01f);
			m_CharaIcon.ChangeRootAlpha(0f);
			m_CharaIcon.SetIconScale(new Vector3(0.5f, 0.2734f, 0));
		}));



		// Attack and Break use the left stand effect and PlayerBuff the right one; any other type
		// leaves m_PlayStandEff as it was.
		if (m_SkillType == BattleConfig.BattleSkillType.PlayerAttack || m_SkillType == BattleConfig.BattleSkillType.Break)
		{
			m_PlayStandEff = m_LeftStandEff;
		}
		else if (m_SkillType == BattleConfig.BattleSkillType.PlayerBuff || m_SkillType == BattleConfig.BattleSkillType.Break)
		{
			m_PlayStandEff = m_RightStandEff;
		}

		m_PlayStandEff.CharaImg.sprite = m_CardStand;
		Vector3 standPos = m_PlayStandEff.CharaImg.rectTransform.anchoredPosition3D;
		// 149 × 0.7133 ≈ 106.28 in anchored units.
		standPos.y = 149 * 0.7133f;
		m_PlayStandEff.CharaImg.rectTransform.anchoredPosition3D = standPos;
		m_PlayStandEff.CharaImg.transform.localScale = new Vector3(0.65f, 0.0988f, 0);
		// SetNativeSize resizes the rect to the sprite assigned above, so it must follow that
		// assignment; the transform scale set just before is not changed by it.
		m_PlayStandEff.CharaImg.SetNativeSize();
		m_PlayStandEff.disp(false);

		m_PlayStandEff.AnimatorData.SetBool("isOpen", false);

		yield return UtilBattle.CreateWaitForSeconds(0.506f);

		m_SkillEff.disp(true);
		CutInSkillSetting skillSetting = m_SkillEff.GetComponent<CutInSkillSetting>();
		CutInSkillSetting.sSkillSetting setting = skillSetting.GetSkillSetting();
		// The timeline clock starts at 0.31 s instead of zero, and the icon shake index starts at
		// 1.
		float deltaTime = 0.31f;
		int damageHitIndex = 0;
		int scrShakeIndex = 0;
		int iconShakeIndex = 1;
		int playSEIndex = 0;
		// The indices are passed by ref so each check can keep its progress across frames; the
		// clock advances by BattleManager.masterDeltaTime after each frame, not by Unity's own
		// delta time.
		while (deltaTime < skillSetting.m_EndTime)
		{
			CheckDamageHit(deltaTime, ref setting, ref damageHitIndex);
			CheckScrShake(deltaTime, ref setting.screenShakes, ref scrShakeIndex);
			CheckIconShake(deltaTime, ref setting.iconShakes, ref iconShakeIndex);
			CheckPlaySE(deltaTime, ref setting, ref playSEIndex);
			CheckHideChara(deltaTime, skillSetting.HideCharaTime);
			yield return null;
			deltaTime += BattleManager.masterDeltaTime;
		}


		// Runs only if HideCharaTime is later than m_EndTime; for example, end 2.0 s and hide 2.5
		// s keeps ticking about 0.5 s more with only the hide check.
		while (deltaTime < skillSetting.HideCharaTime)
		{
			CheckHideChara(deltaTime, skillSetting.HideCharaTime);
			yield return null;
			deltaTime += BattleManager.masterDeltaTime;
		}

		// In continuous-log mode the callback fires as soon as the timeline ends, without waiting
		// for the stand effect, hiding effects or calling End.
		if (SingletonMonoBehaviour<BattleManager>.Instance.GetBattleLog.IsContinuousLog())
		{
			if (m_endCallback != null)
			{
				m_endCallback();
			}
		}
		else
		{
			// Otherwise the stand effect must finish before the effects are hidden, End is called
			// and positions are reset.
			while (!m_PlayStandEff.CheckEnd())
			{
				yield return null;
			}

			m_SkillEff.hide();
			m_PlayStandEff.hide();
			End();

			// This loop starts at index 0, so every player character is reset here, as in
			// Play_1 and Play_2.
			for (int i = 0; i < SingletonMonoBehaviour<BattleManager>.Instance.GetPlayerCharaManager.Get().Count; ++i)
			{
				SingletonMonoBehaviour<BattleManager>.Instance.GetPlayerCharaManager.Get()[i].SetInitPos();
			}

			for (int i = 1; i < SingletonMonoBehaviour<BattleManager>.Instance.GetEnemyCharaManager.Get().Count; ++i)
			{
				SingletonMonoBehaviour<BattleManager>.Instance.GetEnemyCharaManager.Get()[i].SetInitPos();
			}
		}
	}

	/// <summary>
	/// Variant 1, same sequence with its own timings, sounds, SKILL2/ATTACK2 cues and an open stand
	/// animation.
	/// </summary>
	public IEnumerator Play_1(System.Action endCallback = null)
	{
		m_endCallback = endCallback;
		StartCoroutine(UtilBattle.ChangeValue(1.435f, 1.461f, 0.637f, (val) =>
		{
			RectTransform rect = m_CharaIcon.charaParent.transform as RectTransform;
			// With val = 1 the parent sits at (50, 333 − 675 × 0.29444 ≈ 134.25).
			rect.anchoredPosition = new Vector3(val * 50, val * (333 * 1 - 675 * 0.29444f), 0);
		}));

		m_CharaIcon.SetCardSkillEffect(m_IconSkillEff);
		// The icon effect starts hidden here and is only turned on after the second slide.
		m_IconSkillEff.SetActive(false);
		yield return UtilBattle.CreateWaitForSeconds(0.608f);

		yield return StartCoroutine(UtilBattle.ChangeValue(0.04f, 1f, 0.825f, (val) =>
		{
			m_CharaIcon.transform.position = m_OriginIconPosition;
			m_CharaIcon.ChangeRootAlpha(1f);
			m_CharaIcon.SetIconScale(Vector3.one);
		}));

		SoundManager.PlaySE(9);
		yield return UtilBattle.CreateWaitForSeconds(0.248f);

		m_ComSkillEff.disp(true);
		yield return StartCoroutine(UtilBattle.ChangeValue(0.61f, 0.5f, 0.43f, (val) =>
		{
			RectTransform rect = m_CharaIcon.charaParent.transform as RectTransform;
			// With val = 1 the parent ends at (238, 160 − 358 × 0.29444 ≈ 54.59).
			rect.anchoredPosition = new Vector3(val * 238, val * (160 - 358 * 0.29444f), 0);
		}));

		SoundManager.PlaySE(70, true);
		m_IconSkillEff.SetActive(true);
		m_ComSkillEff.disp(true);

		if (m_CharaID > 0)
		{
			if (m_SkillType == BattleConfig.BattleSkillType.PlayerAttack || m_SkillType == BattleConfig.BattleSkillType.PlayerBuff)
			{
				UtilBattle.PlayVoice(BattleConfig.VoiceCue.SKILL2, m_CharaID);
			}
			else if (m_SkillType == BattleConfig.BattleSkillType.PlayerAttack || m_SkillType == BattleConfig.BattleSkillType.Break)
			{
				UtilBattle.PlayVoice(BattleConfig.VoiceCue.ATTACK2, m_CharaID);
			}
		}

		while (!m_ComSkillEff.CheckEnd())
		{
			yield return null;
		}

		m_ComSkillEff.hide();
		yield return StartCoroutine(UtilBattle.ChangeValue(0.89f, 0.7f, 0.47f, (val) =>
		{
			// Example: val = 0 gives pos.x = 238, so the world position is (2.747, 0.89, 0.595).
			Vector3 pos = new Vector3(238 + val * 158, val * (344 - 358 * 0.29444f), 0);
			m_CharaIcon.transform.position = new Vector3(0.367f + pos.x * 0.01f, 0.89f + pos.y * 0.01f, 0.25f * pos.x * 0.01f);
			m_CharaIcon.ChangeRootAlpha(0f);
			m_CharaIcon.SetIconScale(new Vector3(0.5f, 0.2934f, 0));
		}));



		if (m_SkillType == BattleConfig.BattleSkillType.PlayerAttack || m_SkillType == BattleConfig.BattleSkillType.Break)
		{
			m_PlayStandEff = m_LeftStandEff;
		}
		else if (m_SkillType == BattleConfig.BattleSkillType.PlayerBuff || m_SkillType == BattleConfig.BattleSkillType.Break)
		{
			m_PlayStandEff = m_RightStandEff;
		}

		m_PlayStandEff.CharaImg.sprite = m_CardStand;
		Vector3 standPos = m_PlayStandEff.CharaImg.rectTransform.anchoredPosition3D;
		// 149 × 0.799 ≈ 119.05 in anchored units.
		standPos.y = 149 * 0.799f;
		m_PlayStandEff.CharaImg.rectTransform.anchoredPosition3D = standPos;
		m_PlayStandEff.CharaImg.transform.localScale = new Vector3(1.827f, 0.7777f, 1.325f);
		m_PlayStandEff.CharaImg.SetNativeSize();
		m_PlayStandEff.disp(false);

		// Unlike Play_0 and Play_2, this variant sets isOpen to true.
		m_PlayStandEff.AnimatorData.SetBool("isOpen", true);

		yield return UtilBattle.CreateWaitForSeconds(1);

		m_SkillEff.disp(true);
		CutInSkillSetting skillSetting = m_SkillEff.GetComponent<CutInSkillSetting>();
		CutInSkillSetting.sSkillSetting setting = skillSetting.GetSkillSetting();
		// The clock starts at 0.692 s, and the damage hit index starts at 1.
		float deltaTime = 0.692f;
		int damageHitIndex = 1;
		int scrShakeIndex = 0;
		int iconShakeIndex = 0;
		int playSEIndex = 0;
		while (deltaTime < skillSetting.m_EndTime)
		{
			CheckDamageHit(deltaTime, ref setting, ref damageHitIndex);
			CheckScrShake(deltaTime, ref setting.screenShakes, ref scrShakeIndex);
			CheckIconShake(deltaTime, ref setting.iconShakes, ref iconShakeIndex);
			CheckPlaySE(deltaTime, ref setting, ref playSEIndex);
			CheckHideChara(deltaTime, skillSetting.HideCharaTime);
			yield return null;
			deltaTime += BattleManager.masterDeltaTime;
		}


		while (deltaTime < skillSetting.HideCharaTime)
		{
			
			CheckHideChara(deltaTime, skillSetting.HideCharaTime);
			yield return null;
			deltaTime += BattleManager.masterDeltaTime;
		}

		// Same two endings as Play_0: immediate callback in continuous-log mode, otherwise wait,
		// hide, End and reset.
		if (SingletonMonoBehaviour<BattleManager>.Instance.GetBattleLog.IsContinuousLog())
		{
			if (m_endCallback != null)
			{
				m_endCallback();
			}
		}
		else
		{
			while (!m_PlayStandEff.CheckEnd())
			{
				yield return null;
			}

			m_SkillEff.hide();
			m_PlayStandEff.hide();
			End();

			for (int i = 0; i < SingletonMonoBehaviour<BattleManager>.Instance.GetPlayerCharaManager.Get().Count; ++i)
			{
				SingletonMonoBehaviour<BattleManager>.Instance.GetPlayerCharaManager.Get()[i].SetInitPos();
			}

			for (int i = 1; i < SingletonMonoBehaviour<BattleManager>.Instance.GetEnemyCharaManager.Get().Count; ++i)
			{
				SingletonMonoBehaviour<BattleManager>.Instance.GetEnemyCharaManager.Get()[i].SetInitPos();
			}
		}
	}

	/// <summary>
	/// Variant 2, with SKILL3/ATTACK3 cues, and the stand effect shown before the timeline starts.
	/// </summary>
	public IEnumerator Play_2(System.Action endCallback = null)
	{
		m_endCallback = endCallback;
		StartCoroutine(UtilBattle.ChangeValue(0.49f, 1.36f, 0.627f, (val) =>
		{
			RectTransform rect = m_CharaIcon.charaParent.transform as RectTransform;
			// With val = 1 the parent sits at (266, 323 − 450 × 0.29444 ≈ 190.50).
			rect.anchoredPosition = new Vector3(val * 266, val * (323 * 1f - 450 * 0.29444f), 0);
		}));

		m_CharaIcon.SetCardSkillEffect(m_IconSkillEff);
		// The icon effect stays off throughout this variant; it is set inactive again after the
		// second slide.
		m_IconSkillEff.SetActive(false	);
		yield return UtilBattle.CreateWaitForSeconds(0.589f);

		yield return StartCoroutine(UtilBattle.ChangeValue(0.28f, 1f, 0.836f, (val) =>
		{
			m_CharaIcon.transform.position = m_OriginIconPosition;
			m_CharaIcon.ChangeRootAlpha(1f);
			m_CharaIcon.SetIconScale(Vector3.one);
		}));

		SoundManager.PlaySE(21, true);
		yield return UtilBattle.CreateWaitForSeconds(0.696f);

		// The common effect is hidden during this slide and only shown after it.
		m_ComSkillEff.disp(false);
		yield return StartCoroutine(UtilBattle.ChangeValue(0.22f, 1.25f, 0.579f, (val) =>
		{
			RectTransform rect = m_CharaIcon.charaParent.transform as RectTransform;
			// With val = 1 the parent ends at (291, 358 − 80 × 0.29444 ≈ 334.44).
			rect.anchoredPosition = new Vector3(val * 291, val * (358 * 1f - 80 * 0.29444f), 0);
		}));

		SoundManager.PlaySE(80, true);
		m_IconSkillEff.SetActive(false);
		m_ComSkillEff.disp(true);

		if (m_CharaID > 0)
		{
			if (m_SkillType == BattleConfig.BattleSkillType.EnemyBuff || m_SkillType == BattleConfig.BattleSkillType.PlayerAttack)
			{
				UtilBattle.PlayVoice(BattleConfig.VoiceCue.SKILL3, m_CharaID);
			}
			else if (m_SkillType == BattleConfig.BattleSkillType.PlayerAttack || m_SkillType == BattleConfig.BattleSkillType.Break)
			{
				UtilBattle.PlayVoice(BattleConfig.VoiceCue.ATTACK3, m_CharaID);
			}
		}

		while (!m_ComSkillEff.CheckEnd())
		{
			yield return null;
		}

		m_ComSkillEff.hide();
		yield return StartCoroutine(UtilBattle.ChangeValue(0.34f, 0, 0f, (val) =>
		{
			// Example: val = 0 gives pos.x = 291, so the world position is (3.349, 0.94, 0.7275).
			Vector3 pos = new Vector3(291 + val * 158, val * (278 - 80 * 0.29444f), 0);
			m_CharaIcon.transform.position = new Vector3(0.439f + pos.x * 0.01f, 0.94f + pos.y * 0.01f, 0.25f * pos.x * 0.01f);
			m_CharaIcon.ChangeRootAlpha(0f);
			m_CharaIcon.SetIconScale(new Vector3(0.5f, 0.1475f, 0));
		}));



		if (m_SkillType == BattleConfig.BattleSkillType.Break || m_SkillType == BattleConfig.BattleSkillType.Break)
		{
			m_PlayStandEff = m_LeftStandEff;
		}
		else if (m_SkillType == BattleConfig.BattleSkillType.PlayerAttack || m_SkillType == BattleConfig.BattleSkillType.PlayerAttack)
		{
			m_PlayStandEff = m_RightStandEff;
		}

		m_PlayStandEff.CharaImg.sprite = m_CardStand;
		Vector3 standPos = m_PlayStandEff.CharaImg.rectTransform.anchoredPosition3D;
		// 149 × 0.6417 ≈ 95.61 in anchored units.
		standPos.y = 149 * 0.6417f;
		m_PlayStandEff.CharaImg.rectTransform.anchoredPosition3D = standPos;
		m_PlayStandEff.CharaImg.transform.localScale = new Vector3(0.44f, 0.5829f, 0.195f);
		m_PlayStandEff.CharaImg.SetNativeSize();
		// Shown immediately, while Play_0 and Play_1 pass false here.
		m_PlayStandEff.disp(true);
		m_PlayStandEff.AnimatorData.SetBool("isOpen", false);

		yield return UtilBattle.CreateWaitForSeconds(0.2425f);

		m_SkillEff.disp(true);
		CutInSkillSetting skillSetting = m_SkillEff.GetComponent<CutInSkillSetting>();
		CutInSkillSetting.sSkillSetting setting = skillSetting.GetSkillSetting();
		// The clock starts at 0.745 s with all event indices at zero.
		float deltaTime = 0.7450f;
		int damageHitIndex = 0;
		int scrShakeIndex = 0;
		int iconShakeIndex = 0;
		int playSEIndex = 0;
		while (deltaTime < skillSetting.m_EndTime)
		{
			CheckDamageHit(deltaTime, ref setting, ref damageHitIndex);
			CheckScrShake(deltaTime, ref setting.screenShakes, ref scrShakeIndex);
			CheckIconShake(deltaTime, ref setting.iconShakes, ref iconShakeIndex);
			CheckPlaySE(deltaTime, ref setting, ref playSEIndex);
			CheckHideChara(deltaTime, skillSetting.HideCharaTime);
			yield return null;
			deltaTime += BattleManager.masterDeltaTime;
		}


		while (deltaTime < skillSetting.HideCharaTime)
		{
			CheckHideChara(deltaTime, skillSetting.HideCharaTime);
			yield return null;
			deltaTime += BattleManager.masterDeltaTime;
		}

		// Same ending as the other variants: callback in continuous-log mode, otherwise wait for
		// the stand effect, hide, End and reset positions.
		if (SingletonMonoBehaviour<BattleManager>.Instance.GetBattleLog.IsContinuousLog())
		{
			if (m_endCallback != null)
			{
				m_endCallback();
			}
		}
		else
		{
			while (!m_PlayStandEff.CheckEnd())
			{
				yield return null;
			}

			m_SkillEff.hide();
			m_PlayStandEff.hide();
			End();

			for (int i = 0; i < SingletonMonoBehaviour<BattleManager>.Instance.GetPlayerCharaManager.Get().Count; ++i)
			{
				SingletonMonoBehaviour<BattleManager>.Instance.GetPlayerCharaManager.Get()[i].SetInitPos();
			}

			for (int i = 1; i < SingletonMonoBehaviour<BattleManager>.Instance.GetEnemyCharaManager.Get().Count; ++i)
			{
				SingletonMonoBehaviour<BattleManager>.Instance.GetEnemyCharaManager.Get()[i].SetInitPos();
			}
		}
	}
}
