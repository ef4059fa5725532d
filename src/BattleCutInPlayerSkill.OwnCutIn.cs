/*
 * Plays a player skill cut-in as a coroutine in two variants, OwnCutIn and OwnCutIn2, which follow
 * the same steps with different timings, positions, voice cues and animator flags. The card root
 * slides in through ChangeValue callbacks, the icon's character sprite is read into m_CardStand,
 * and the icon is returned to its saved parent and position. The skill type then selects the left
 * or right standing panel, which shows that sprite. A per-frame timeline fires damage, shake,
 * sound and hide checks until the configured end times. Cleanup follows: the effects are hidden,
 * End is called and the characters are reset to their initial positions.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public partial class BattleCutInPlayerSkill : BattleCutInBase
{
	/// <summary>
	/// Card container moved by every slide lambda below; only x changes, as -540 + value, while y
	/// stays -365 and z stays -1000.
	/// </summary>
	[SerializeField]
	private GameObject m_CardRoot;


	/// <summary>
	/// Runs the first cut-in variant; each wait and each frame yield between steps is what spaces
	/// the animation out.
	/// </summary>
	System.Collections.IEnumerator OwnCutIn ()
	{
		//Card
		StartCoroutine (UtilBattle.ChangeValue (220.0f, 1181.0f, 1542.0f, (value) => {
			(m_CardRoot.transform as RectTransform).localPosition = new Vector3 (-540.0f + value, -365.0f, -1000.0f);
		}));
		// Hands the skill effect object to the icon, then keeps it inactive; it is deactivated
		// again before the voice step.
		m_CharaIcon.SetCardSkillEffect (m_IconSkillEff);
		m_IconSkillEff.SetActive (false);
		yield return UtilBattle.CreateWaitForSeconds (681.0f);

		StartCoroutine (UtilBattle.ChangeValue (0.0f, 224.0f, 2028.0f, (value) => {
			(m_CardRoot.transform as RectTransform).localPosition = new Vector3 (-540.0f + value, -365.0f, -1000.0f);
		}));
		// The sprite taken here becomes the standing image, so this must run before the stand
		// panel is set up.
		m_CardStand = m_CharaIcon.GetCharacter ();
		yield return UtilBattle.CreateWaitForSeconds (1838.0f);
		SoundManager.PlaySE (SEID.SE_CHARASKILL0, false);

		m_ComSkillEff.disp (true);
		StartCoroutine (UtilBattle.ChangeValue (555.0f, 875.0f, 465.0f, (value) => {
			(m_CardRoot.transform as RectTransform).localPosition = new Vector3 (-540.0f + value, -365.0f, -1000.0f);
		}));
		yield return UtilBattle.CreateWaitForSeconds (681.0f);
		// Puts the icon back under its saved parent at its saved world position, with full alpha
		// and a 0.4 scale.
		m_CharaIcon.transform.SetParent (m_OriginIconParent);
		m_CharaIcon.transform.position = m_OriginIconPosition;
		m_CharaIcon.ChangeRootAlpha (255.0f);
		m_CharaIcon.SetIconScale (new Vector3 (0.4f, 0.4f, 0.4f));
		yield return UtilBattle.CreateWaitForSeconds (1191.0f);

		SoundManager.PlaySE (SEID.SE_CHARASKILL1, false);
		m_IconSkillEff.SetActive (false);
		m_ComSkillEff.disp (false);

		// A character ID of 0 skips the voice entirely; otherwise the skill type picks the cue.
		if (m_CharaID != 0) {
			if (m_SkillType == BattleConfig.BattleSkillType.RECOVERY || m_SkillType == BattleConfig.BattleSkillType.PlayerBuff) {
				UtilBattle.PlayVoice (BattleConfig.VoiceCue.SKILL0, m_CharaID);
			} else if (m_SkillType == BattleConfig.BattleSkillType.PlayerBuff || m_SkillType == BattleConfig.BattleSkillType.HEAL) {
				UtilBattle.PlayVoice (BattleConfig.VoiceCue.SP_SKILL0, m_CharaID);
			}
		}

		while (!m_ComSkillEff.CheckEnd()) yield return null;

		m_ComSkillEff.hide ();

		StartCoroutine (UtilBattle.ChangeValue (333.0f, 739.0f, 253.0f, (value) => {
			(m_CardRoot.transform as RectTransform).localPosition = new Vector3 (-540.0f + value, -365.0f, -1000.0f);
		}));	
		yield return UtilBattle.CreateWaitForSeconds (361.0f);

		// Left panel for heal and attack, right panel for buff and recovery; any other type leaves
		// m_PlayStandEff holding its previous panel.
		if (m_SkillType == BattleConfig.BattleSkillType.HEAL || m_SkillType == BattleConfig.BattleSkillType.PlayerAttack) {
			m_PlayStandEff = m_LeftStandEff;
		} else if (m_SkillType == BattleConfig.BattleSkillType.PlayerBuff || m_SkillType == BattleConfig.BattleSkillType.RECOVERY) {
			m_PlayStandEff = m_RightStandEff;
		}

		m_PlayStandEff.CharaImg.sprite = m_CardStand;
		// Only y is overwritten, so the panel keeps its own x and z.
		Vector3 pos = m_PlayStandEff.CharaImg.rectTransform.anchoredPosition3D;
		pos.y = 754.0f;
		m_PlayStandEff.CharaImg.rectTransform.anchoredPosition3D = pos;
		// The negative x scale mirrors the sprite horizontally. SetNativeSize on the next line
		// resizes the rect to the new sprite and leaves this scale untouched.
		m_PlayStandEff.CharaImg.rectTransform.localScale = new Vector3 (-3.5f, 3.0f, 1.0f);
		m_PlayStandEff.CharaImg.SetNativeSize ();

		m_PlayStandEff.disp (false);

		m_PlayStandEff.AnimatorData.SetBool ("waveID", true);
		yield return UtilBattle.CreateWaitForSeconds (1645.0f);

		//Skill
		m_SkillEff.disp (false);
		// Timeline settings come from a component on the skill effect object; skill is passed by
		// ref so the Check methods work on this local copy.
		CutInSkillSetting sets = m_SkillEff.GetComponent<CutInSkillSetting> ();
		CutInSkillSetting.sSkillSetting skill = sets.GetSkillSetting ();
		float timer = 0.0f;

		// The skip counters are passed by ref and carry over between frames, so each Check method
		// can track progress through its own list. Damage, screen shake and sound start at 0 and
		// icon shake starts at 1.
		int skipDPOS = 0;
		int skipScrShake = 0;
		int skipIconShake = 1;
		int skipSE = 0;

		// Checks run with the timer value before it advances. For example, with a delta of 0.016
		// and an end time of 0.05, checks run at 0, 0.016, 0.032 and 0.048, and the loop exits at
		// 0.064.
		while (timer < sets.m_EndTime) {
			CheckDamageHit (timer, ref skill, ref skipDPOS);
			CheckScrShake (timer, ref skill.screenShakes, ref skipScrShake);
			CheckIconShake (timer, ref skill.iconShakes, ref skipIconShake);
			CheckPlaySE (timer, ref skill, ref skipSE);
			CheckHideChara (timer, sets.HideCharaTime);

			yield return null;
			timer += BattleManager.masterDeltaTime;
		}

		// Continues only the hide check when HideCharaTime is later than m_EndTime; otherwise this
		// loop does not run.
		while (timer < sets.HideCharaTime) {
			CheckHideChara (timer, sets.HideCharaTime);
			yield return null;
			timer += BattleManager.masterDeltaTime;
		}

		// In this branch the end callback, if one is set, is called without waiting for the stand
		// effect; otherwise the coroutine waits until the stand effect reports its end.
		if (BattleManager.Instance.GetBattleLog.CheckDirectorWork ()) {
			
			if (m_endCallback != null) {
				m_endCallback ();
			}
		}else {
			while (!m_PlayStandEff.CheckEnd()) yield return null;
		}

		// Effects are hidden before End, and characters are repositioned only after it.
		m_SkillEff.hide ();
		m_PlayStandEff.hide ();
		End ();

		// Starts at index 1, so the first player character is not reset, while every enemy from
		// index 0 is.
		for (int i = 1; i < BattleManager.Instance.GetPlayerCharaManager.Get().Count; ++i) {
			BattleManager.Instance.GetPlayerCharaManager.Get () [i].SetInitPos ();
		}

		for(int i = 0; i < BattleManager.Instance.GetEnemyCharaManager.Get().Count; ++i) {
			BattleManager.Instance.GetEnemyCharaManager.Get () [i].SetInitPos ();
		}

		yield break;
	}

	/// <summary>
	/// Second variant with the same structure; the differences are the slide ranges, the voice
	/// cues, the stand image placement and the animator flag.
	/// </summary>
	System.Collections.IEnumerator OwnCutIn2 ()
	{
		//Card
		StartCoroutine (UtilBattle.ChangeValue (1210.0f, 1252.0f, 1471.0f, (value) => {
			(m_CardRoot.transform as RectTransform).localPosition = new Vector3 (-540.0f + value, -365.0f, -1000.0f);
		}));
		m_CharaIcon.SetCardSkillEffect (m_IconSkillEff);
		m_IconSkillEff.SetActive (false);
		yield return UtilBattle.CreateWaitForSeconds (1597.0f);

		StartCoroutine (UtilBattle.ChangeValue (1389.0f, 1536.0f, 943.0f, (value) => {
			(m_CardRoot.transform as RectTransform).localPosition = new Vector3 (-540.0f + value, -365.0f, -1000.0f);
		}));
		m_CardStand = m_CharaIcon.GetCharacter ();
		yield return UtilBattle.CreateWaitForSeconds (788.0f);
		SoundManager.PlaySE (SEID.SE_CHARASKILL0, false);

		// Unlike the first variant, the common effect is shown with false here.
		m_ComSkillEff.disp (false);
		StartCoroutine (UtilBattle.ChangeValue (1759.0f, 413.0f, 1074.0f, (value) => {
			(m_CardRoot.transform as RectTransform).localPosition = new Vector3 (-540.0f + value, -365.0f, -1000.0f);
		}));
		yield return UtilBattle.CreateWaitForSeconds (681.0f);
		m_CharaIcon.transform.SetParent (m_OriginIconParent);
		m_CharaIcon.transform.position = m_OriginIconPosition;
		m_CharaIcon.ChangeRootAlpha (255.0f);
		m_CharaIcon.SetIconScale (new Vector3 (0.4f, 0.4f, 0.4f));
		yield return UtilBattle.CreateWaitForSeconds (1191.0f);

		SoundManager.PlaySE (SEID.SE_CHARASKILL1, false);
		m_IconSkillEff.SetActive (false);
		m_ComSkillEff.disp (false);

		if (m_CharaID != 0) {
			// Attack and enemy buff share one cue and buff and recovery another; with a nonzero ID
			// and any other type, no voice plays.
			if (m_SkillType == BattleConfig.BattleSkillType.PlayerAttack || m_SkillType == BattleConfig.BattleSkillType.EnemyBuff) {
				UtilBattle.PlayVoice (BattleConfig.VoiceCue.SP_SKILL1, m_CharaID);
			} else if (m_SkillType == BattleConfig.BattleSkillType.PlayerBuff || m_SkillType == BattleConfig.BattleSkillType.RECOVERY) {
				UtilBattle.PlayVoice (BattleConfig.VoiceCue.EVENT_START, m_CharaID);
			}
		}

		while (!m_ComSkillEff.CheckEnd()) yield return null;

		m_ComSkillEff.hide ();

		StartCoroutine (UtilBattle.ChangeValue (503.0f, 459.0f, 1208.0f, (value) => {
			(m_CardRoot.transform as RectTransform).localPosition = new Vector3 (-540.0f + value, -365.0f, -1000.0f);
		}));	
		yield return UtilBattle.CreateWaitForSeconds (361.0f);

		// Enemy buff also uses the left panel in this variant.
		if (m_SkillType == BattleConfig.BattleSkillType.EnemyBuff || m_SkillType == BattleConfig.BattleSkillType.HEAL || m_SkillType == BattleConfig.BattleSkillType.PlayerAttack) {
			m_PlayStandEff = m_LeftStandEff;
		} else if (m_SkillType == BattleConfig.BattleSkillType.RECOVERY || m_SkillType == BattleConfig.BattleSkillType.PlayerBuff) {
			m_PlayStandEff = m_RightStandEff;
		}

		m_PlayStandEff.CharaImg.sprite = m_CardStand;
		Vector3 pos = m_PlayStandEff.CharaImg.rectTransform.anchoredPosition3D;
		// Negative x and y scales flip the sprite on both axes, with y placed at 102.
		pos.y = 102.0f;
		m_PlayStandEff.CharaImg.rectTransform.anchoredPosition3D = pos;
		m_PlayStandEff.CharaImg.rectTransform.localScale = new Vector3 (-4.0f, -3.5f, 1.0f);
		m_PlayStandEff.CharaImg.SetNativeSize ();

		m_PlayStandEff.disp (false);

		// The animator flag name is used exactly as given.
		m_PlayStandEff.AnimatorData.SetBool ("story/eventList", true);
		yield return UtilBattle.CreateWaitForSeconds (1645.0f);

		//Skill
		m_SkillEff.disp (false);
		CutInSkillSetting sets = m_SkillEff.GetComponent<CutInSkillSetting> ();
		CutInSkillSetting.sSkillSetting skill = sets.GetSkillSetting ();
		float timer = 0.0f;
		// Damage, screen shake and sound start at 0 here and icon shake starts at 1, as in
		// OwnCutIn.
		int skipDPOS = 0;
		int skipScrShake = 0;
		int skipIconShake = 1;
		int skipSE = 0;

		// Same timeline as the first variant; the counters keep their positions across frames
		// through ref.
		while (timer < sets.m_EndTime) {
			CheckDamageHit (timer, ref skill, ref skipDPOS);
			CheckScrShake (timer, ref skill.screenShakes, ref skipScrShake);
			CheckIconShake (timer, ref skill.iconShakes, ref skipIconShake);
			CheckPlaySE (timer, ref skill, ref skipSE);
			CheckHideChara (timer, sets.HideCharaTime);

			yield return null;
			timer += BattleManager.masterDeltaTime;
		}

		while (timer < sets.HideCharaTime) {
			CheckHideChara (timer, sets.HideCharaTime);
			yield return null;
			timer += BattleManager.masterDeltaTime;
		}

		// Same end handling as the first variant: either the callback or a wait on the stand
		// effect.
		if (BattleManager.Instance.GetBattleLog.CheckDirectorWork ()) {

			if (m_endCallback != null) {
				m_endCallback ();
			}
		} else {
			while (!m_PlayStandEff.CheckEnd ()) yield return null;
		}

		m_SkillEff.hide ();
		m_PlayStandEff.hide ();
		End ();

		// Again the first player character is skipped, while every enemy is reset.
		for (int i = 1; i < BattleManager.Instance.GetPlayerCharaManager.Get().Count; ++i) {
			BattleManager.Instance.GetPlayerCharaManager.Get () [i].SetInitPos ();
		}

		for(int i = 0; i < BattleManager.Instance.GetEnemyCharaManager.Get().Count; ++i) {
			BattleManager.Instance.GetEnemyCharaManager.Get () [i].SetInitPos ();
		}

		yield break;
	}
}
