/*
 * Plays a skill cut-in as one coroutine. It shows the skill icon effect and returns the icon to
 * its original parent. It plays a voice chosen by skill type and waits for the common effect to
 * end. It then picks the left or right stand effect and steps a timeline of hits, shakes and
 * sounds read from the CutInSkillSetting on m_SkillEff. When the battle log's skip flag is set, it
 * calls m_endCallback once the character hide time is reached; otherwise it waits for the stand
 * effect to end, calls End and resets every player and enemy character to its initial position.
 */
using UnityEngine;

public partial class BattleCutInPlayerSkill : BattleCutInBase {

	private System.Collections.IEnumerator OpenList() {
        StartCoroutine(UtilBattle.ChangeValue(0f, 1f, 0.3f, (value) => ScaleDown = value));
        m_CharaIcon.SetCardSkillEffect(m_IconSkillEff);
		m_IconSkillEff.SetActive(true);

		yield return UtilBattle.CreateWaitForSeconds(0.13f);
        Vector3 iconScale = new Vector3(1f, 1f, 1f);
        yield return StartCoroutine(UtilBattle.ChangeValue( 1f, 1.3f, 0.06f, ( value ) => iconScale.x = iconScale.y = iconScale.z = value ));

        SoundManager.PlaySE(27);

        yield return UtilBattle.CreateWaitForSeconds(0.51f);
		m_ComSkillEff.disp(false);
        yield return StartCoroutine(UtilBattle.ChangeValue(1f, 0f, 0.3f, (value) => ClosingAlpha = value ));

		// アイコンはCardUIに戻しておく
		m_CharaIcon.transform.SetParent(m_OriginIconParent);
		// The icon is reparented first, so the stored world position is applied under its original
		// parent.
		m_CharaIcon.transform.position = m_OriginIconPosition;
		
		m_CharaIcon.ChangeRootAlpha(1f);
		m_CharaIcon.SetIconScale(new Vector3(1f, 1f, 1f));
		
		yield return UtilBattle.CreateWaitForSeconds(0.2f);
		
		// アイコンを消す
		
		SoundManager.PlaySE(28);
		m_IconSkillEff.SetActive(false);
		m_ComSkillEff.disp(false);
		
		// A character id of zero plays no voice, and skill types other than attack or buff also
		// play none.
		if(m_CharaID != 0)
		{
			if(m_SkillType == BattleConfig.BattleSkillType.PlayerAttack || m_SkillType == BattleConfig.BattleSkillType.EnemyAttack)
			{
				UtilBattle.PlayVoice(BattleConfig.VoiceCue.SkillAtk, m_CharaID);
			}
			else if(m_SkillType == BattleConfig.BattleSkillType.PlayerBuff || m_SkillType == BattleConfig.BattleSkillType.EnemyBuff)
			{
				UtilBattle.PlayVoice(BattleConfig.VoiceCue.SkillBuff, m_CharaID);
			}
		}
		// Polls once per frame until the common effect reports its end, then scales back down
		// before going on.
		while(true)
		{
			yield return null;
			if(m_ComSkillEff.CheckEnd())
			{
				m_ComSkillEff.hide();
                yield return StartCoroutine(UtilBattle.ChangeValue(1f, 0f, 0.3f, (value) => ScaleDown = value));
				break;
			}
		}
		// Player attack and enemy buff use the left stand effect, and player buff and enemy attack
		// use the right. Any other type keeps whatever m_PlayStandEff already held.
		if(m_SkillType == BattleConfig.BattleSkillType.PlayerAttack || m_SkillType == BattleConfig.BattleSkillType.EnemyBuff)
		{
			m_PlayStandEff = m_LeftStandEff;
		}
		else if(m_SkillType == BattleConfig.BattleSkillType.PlayerBuff || m_SkillType == BattleConfig.BattleSkillType.EnemyAttack)
		{
			m_PlayStandEff = m_RightStandEff;
		}
		
		m_PlayStandEff.CharaImg.sprite = m_CardStand;
		
		Vector3 standPosition = m_PlayStandEff.CharaImg.rectTransform.anchoredPosition3D;
		// Only the vertical offset is reset; the horizontal anchor of the chosen stand is kept.
		standPosition.y = 0f;
		m_PlayStandEff.CharaImg.rectTransform.anchoredPosition3D = standPosition;
		
		m_PlayStandEff.CharaImg.rectTransform.localScale = new Vector3(1f, 1f, 1f);
		m_PlayStandEff.CharaImg.SetNativeSize();
		
		m_PlayStandEff.disp(false);
		m_PlayStandEff.AnimatorData.SetBool("end", false);
		
		yield return UtilBattle.CreateWaitForSeconds(0.5f);
		
		m_SkillEff.disp(false);
		CutInSkillSetting cutInSetting = m_SkillEff.GetComponent<CutInSkillSetting>();
		CutInSkillSetting.sSkillSetting skillSettingData = cutInSetting.GetSkillSetting();
		
		float elapsedTime = 0f;
		// Each index is passed by ref, so its Check method can move past timeline entries whose
		// time has been reached.
		int damageHitIndex = 0;
		int screenShakeIndex = 0;
		int iconShakeIndex = 0;
		int playSeIndex = 0;
		//  演出開始
		do
		{
			CheckDamageHit(elapsedTime, ref skillSettingData, ref damageHitIndex);
			CheckScrShake(elapsedTime,ref skillSettingData.screenShakes,ref screenShakeIndex);
			CheckIconShake(elapsedTime,ref skillSettingData.iconShakes,ref iconShakeIndex);
			CheckPlaySE(elapsedTime,ref skillSettingData,ref playSeIndex);
			CheckHideChara(elapsedTime, cutInSetting.HideCharaTime);
			yield return null;
			// The timeline follows BattleManager.masterDeltaTime. Because this is a do-while, the
			// checks run at time zero even when m_EndTime is zero.
			elapsedTime += BattleManager.masterDeltaTime;
		}
		while(elapsedTime < cutInSetting.m_EndTime);
		if (SingletonMonoBehaviour<BattleManager>.Instance.GetBattleLog.skip)
		{
			FlickSettings.interval = 0.3f;
		}
		
		// If HideCharaTime has already passed, this loop is skipped.
		while(elapsedTime < cutInSetting.HideCharaTime)
		{
			yield return null;
			elapsedTime += BattleManager.masterDeltaTime;
			CheckHideChara(elapsedTime, cutInSetting.HideCharaTime);
		}
		// On skip, the effects are not hidden here and End is not called; only the callback runs.
		if (SingletonMonoBehaviour<BattleManager>.Instance.GetBattleLog.skip)
		{
			if( m_endCallback != null )
			{
				m_endCallback();
			}
			yield break;
		}
		
		while(true)
		{
			yield return null;
			if(m_PlayStandEff.CheckEnd())
			{
				// 終了処理
				m_SkillEff.hide();
				m_PlayStandEff.hide();
				End();
				for(int i = 0; i < SingletonMonoBehaviour<BattleManager>.Instance.GetPlayerCharaManager.Get().Count; i++)
				{
					SingletonMonoBehaviour<BattleManager>.Instance.GetPlayerCharaManager.Get()[i].SetInitPos();
				}
				for(int i = 0; i < SingletonMonoBehaviour<BattleManager>.Instance.GetEnemyCharaManager.Get().Count; i++)
				{
					SingletonMonoBehaviour<BattleManager>.Instance.GetEnemyCharaManager.Get()[i].SetInitPos();
				}
				yield break;
			}
		}
	}
}
