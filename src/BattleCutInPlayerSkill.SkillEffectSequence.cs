/*
 * Coroutines that drive a battle skill cut-in on this cut-in component. CutInSequence runs the
 * timed intro: background fades, icon scaling, a voice line, then the left or right standing
 * effect chosen by skill type, which it stores in m_PlayStandEff. SkillEffectSequence runs the
 * skill effect on a clock built from BattleManager.masterDeltaTime, firing timed checks each
 * frame. It then waits on m_PlayStandEff, so that field must be assigned first. Both end by hiding
 * the effects, calling End and returning every player and enemy character to its initial position.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public partial class BattleCutInPlayerSkill : BattleCutInBase
{
	private IEnumerator SkillEffectSequence()
	{
		m_SkillEff.disp(true);
		// Timing comes from the CutInSkillSetting on the skill effect object, and the copied
		// setting is handed to the per-frame checks by ref.
		CutInSkillSetting ciss = this.m_SkillEff.GetComponent<CutInSkillSetting>();
		CutInSkillSetting.sSkillSetting skillSetting = ciss.GetSkillSetting();
		float elapsedTime = 0f;
		// These cursors are passed by ref so each check can advance its own position between
		// frames instead of starting over every frame.
		int damageHitIndex = 1;
		int screenShakeIndex = 0;
		int iconShakeIndex = 0;
		int playSeIndex = 0;
		while (elapsedTime < ciss.m_EndTime)
		{
			this.CheckDamageHit(elapsedTime, ref skillSetting, ref damageHitIndex);
			this.CheckScrShake(elapsedTime, ref skillSetting.screenShakes, ref screenShakeIndex);
			this.CheckIconShake(elapsedTime, ref skillSetting.iconShakes, ref iconShakeIndex);
			this.CheckPlaySE(elapsedTime, ref skillSetting, ref playSeIndex);
			this.CheckHideChara(elapsedTime, ciss.HideCharaTime);
			yield return null;
			// Time advances only after the yield, so the first pass runs all checks at zero
			// elapsed time.
			elapsedTime += BattleManager.masterDeltaTime;
		}
		// If HideCharaTime is later than m_EndTime, only the hide check keeps running until then;
		// otherwise this loop is skipped.
		while (elapsedTime < ciss.HideCharaTime)
		{
			this.CheckHideChara(elapsedTime, ciss.HideCharaTime);
			yield return null;
			elapsedTime += BattleManager.masterDeltaTime;
		}
		// When DEEIMEPEOBL() is true, the sequence hands off to m_endCallback and stops here,
		// skipping the hide, End and position reset below.
		if (BattleManager.Instance.GetBattleLog.DEEIMEPEOBL())
		{
			if (this.m_endCallback != null)
			{
				this.m_endCallback();
			}
			yield break;
		}
		// Waits on the stand effect assigned by CutInSequence.
		while (!this.m_PlayStandEff.CheckEnd())
		{
			yield return null;
		}
		this.m_SkillEff.hide();
		this.m_PlayStandEff.hide();
		this.End();
		// Characters are reset after End so every player and enemy is back at its initial position
		// once the cut-in finishes.
		for (int i = 0; i < BattleManager.Instance.GetPlayerCharaManager.Get().Count; ++i)
		{
			BattleManager.Instance.GetPlayerCharaManager.Get()[i].SetInitPos();
		}
		for (int j = 0; j < BattleManager.Instance.GetEnemyCharaManager.Get().Count; ++j)
		{
			BattleManager.Instance.GetEnemyCharaManager.Get()[j].SetInitPos();
		}
		yield break;
	}

	private IEnumerator CutInSequence()
	{
		// Each ChangeValue runs as a nested coroutine, so the steps play strictly one after
		// another.
		yield return StartCoroutine(UtilBattle.ChangeValue(0f, 0.185f, 1f, delegate(float _value)
		{
			this.m_BlackBG.alpha = _value;
		}, null));
		this.m_CharaIcon.SetCardSkillEffect(this.m_IconSkillEff);
		this.m_IconSkillEff.SetActive(false);
		yield return UtilBattle.CreateWaitForSeconds(1f);
		yield return StartCoroutine(UtilBattle.ChangeValue(0.5f, 2.35f, 1.5f, delegate(float _value)
		{
			Vector3 iconScale = new Vector3(_value, _value, 1f);
			this.m_CharaIcon.SetIconScale(iconScale);
		}, null));
		yield return StartCoroutine(UtilBattle.ChangeValue(2.35f, 0.3f, 1.25f, delegate(float _value)
		{
			Vector3 iconScale = new Vector3(_value, _value, 1f);
			this.m_CharaIcon.SetIconScale(iconScale);
		}, null));
		SoundManager.PlaySE(38u, false);
		yield return UtilBattle.CreateWaitForSeconds(0.4f);
		this.m_ComSkillEff.disp(false);
		yield return StartCoroutine(UtilBattle.ChangeValue(0.025f, 0.525f, 0.75f, delegate(float _value)
		{
			this.m_CharaIcon.ChangeRootAlpha(_value);
		}, null));
		yield return StartCoroutine(UtilBattle.ChangeValue(0.625f, 1.35f, 0.625f, delegate(float _value)
		{
			this.m_BlackBG.alpha = _value;
		}, null));
		// Puts the icon back under its original parent and position before the next animations run
		// on it.
		this.m_CharaIcon.transform.SetParent(this.m_OriginIconParent);
		this.m_CharaIcon.transform.position = this.m_OriginIconPosition;
		this.m_CharaIcon.ChangeRootAlpha(1f);
		this.m_CharaIcon.SetIconScale(new Vector3(1.1f, 1.1f, 1f));
		yield return StartCoroutine(UtilBattle.ChangeValue(1f, 2f, 1.25f, delegate(float _value)
		{
			this.m_CharaIcon.ChangeRootAlpha(_value);
		}, null));
		yield return StartCoroutine(UtilBattle.ChangeValue(2f, 0.45f, 1.5f, delegate(float _value)
		{
			Vector3 iconScale = new Vector3(_value, _value, 1f);
			this.m_CharaIcon.SetIconScale(iconScale);
		}, null));
		yield return StartCoroutine(UtilBattle.ChangeValue(0.8f, 0f, 1.375f, delegate(float _value)
		{
			this.m_BlackBG.alpha = _value;
		}, null));
		SoundManager.PlaySE(4294967275u, false);
		this.m_IconSkillEff.SetActive(true);
		this.m_ComSkillEff.disp(false);
		// A voice plays only for a nonzero character ID and an attack or special-skill type; other
		// types play none.
		if (this.m_CharaID != 0u)
		{
			if (this.m_SkillType == BattleConfig.BattleSkillType.PlayerAttack || this.m_SkillType == BattleConfig.BattleSkillType.EnemyAttack)
			{
				UtilBattle.PlayVoice(BattleConfig.VoiceCue.Attack, this.m_CharaID, null);
			}
			else if (this.m_SkillType == BattleConfig.BattleSkillType.PlayerSpecialskill || this.m_SkillType == BattleConfig.BattleSkillType.EnemySpecialskill)
			{
				UtilBattle.PlayVoice(BattleConfig.VoiceCue.Skill, this.m_CharaID, null);
			}
		}
		while (!this.m_ComSkillEff.CheckEnd())
		{
			yield return null;
		}
		this.m_ComSkillEff.hide();
		yield return StartCoroutine(UtilBattle.ChangeValue(1f, 0.4f, 0.5f, delegate(float _value)
		{
			this.m_BlackBG.alpha = _value;
		}, null));
		yield return UtilBattle.CreateWaitForSeconds(0.5f);
		// Attack types use the left stand effect and special skills the right; any other type
		// keeps the existing m_PlayStandEff.
		if (this.m_SkillType == BattleConfig.BattleSkillType.PlayerAttack || this.m_SkillType == BattleConfig.BattleSkillType.EnemyAttack)
		{
			this.m_PlayStandEff = this.m_LeftStandEff;
		}
		else if (this.m_SkillType == BattleConfig.BattleSkillType.PlayerSpecialskill || this.m_SkillType == BattleConfig.BattleSkillType.EnemySpecialskill)
		{
			this.m_PlayStandEff = this.m_RightStandEff;
		}
		this.m_PlayStandEff.CharaImg.sprite = this.m_CardStand;
		Vector3 playStandPos = this.m_PlayStandEff.CharaImg.rectTransform.anchoredPosition3D;
		// Only y is overwritten; x and z keep the image's current anchored position.
		playStandPos.y = -50f;
		this.m_PlayStandEff.CharaImg.rectTransform.anchoredPosition3D = playStandPos;
		this.m_PlayStandEff.CharaImg.rectTransform.localScale = new Vector3(0.66f, 1.85f, 1.2f);
		// SetNativeSize resizes the image to its new sprite after the scale above is applied.
		this.m_PlayStandEff.CharaImg.SetNativeSize();
		this.m_PlayStandEff.disp(false);
		this.m_PlayStandEff.AnimatorData.SetBool("use_ap", false);
		yield return UtilBattle.CreateWaitForSeconds(0.75f);
		yield return StartCoroutine(UtilBattle.ChangeValue(1.35f, 0.8f, 0.4f, delegate(float _value)
		{
			this.m_BlackBG.alpha = _value;
		}, null));
		while (!this.m_PlayStandEff.CheckEnd())
		{
			yield return null;
		}
		this.m_SkillEff.hide();
		this.m_PlayStandEff.hide();
		this.End();
		for (int i = 0; i < BattleManager.Instance.GetPlayerCharaManager.Get().Count; ++i)
		{
			BattleManager.Instance.GetPlayerCharaManager.Get()[i].SetInitPos();
		}
		for (int j = 0; j < BattleManager.Instance.GetEnemyCharaManager.Get().Count; ++j)
		{
			BattleManager.Instance.GetEnemyCharaManager.Get()[j].SetInitPos();
		}
		yield break;
	}
}
