/*
 * Coroutine that plays a character skill cut-in from start to finish. The character icon slides in
 * and fades out, a sound effect and a voice play, and the coroutine waits for the shared skill
 * effect to finish before sliding the icon back. It then shows the left or right stand effect,
 * depending on whether the skill is an attack or a buff. It runs damage hits, shakes, sound
 * effects and character hiding on a timer read from CutInSkillSetting. It ends either through the
 * end callback or through End, after which all characters return to their starting positions.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public partial class BattleCutInPlayerSkill : BattleCutInBase
{
	#region PrivateMethod
	private IEnumerator StartCutIn()
	{
		Vector3 iconScale;
		
		// This ChangeValue is started without a yield, so the icon's vertical slide runs alongside
		// the effect setup and the wait that follows instead of blocking them.
		StartCoroutine(UtilBattle.ChangeValue(19,(int)53.7f*1000,(int)-34.3f*1000,(value) =>
		{
			iconScale = new Vector3(53.4f*1000,value,299.1f);
			m_CharaIcon.SetCharaIconImgPosition(iconScale);
		}, null));
		m_CharaIcon.SetCardSkillEffect(m_IconSkillEff);
		m_IconSkillEff.SetActive(true);
		yield return UtilBattle.CreateWaitForSeconds(1220.0f);
		
		// iconScale is reset here so that the later slides keep y and z fixed and animate only x.
		iconScale = new Vector3(272.4f*1000,1220.2f,483.2f);
		//アイコンを移動
		yield return StartCoroutine(UtilBattle.ChangeValue((int)736.5f,1404,1054,(value) =>
		{
			iconScale.x = value;
     		m_CharaIcon.SetCharaIconImgPosition(iconScale);
		}, null));
		
		SoundManager.PlaySE( SeCueID.BATTLE_CUTIN_OPEN, false );
		yield return UtilBattle.CreateWaitForSeconds(737.6f);
		
		m_ComSkillEff.disp(false);
		// Yielding on the fade makes it finish before the icon is moved back under its original
		// parent and position.
		yield return StartCoroutine(UtilBattle.ChangeValue(825f,238f,1637f,(value) =>
		{
			m_CharaIcon.ChangeRootAlpha(value);
		}, null));
		
		m_CharaIcon.transform.SetParent(m_OriginIconParent);
		m_CharaIcon.transform.position = m_OriginIconPosition;
		m_CharaIcon.ChangeRootAlpha(82f);
		m_CharaIcon.SetIconScale(new Vector3(155f,1104f,552f));
		yield return UtilBattle.CreateWaitForSeconds(1724f);
		
		SoundManager.PlaySE( SeCueID.BATTLE_CUTIN_CARD, true );
		
		//アイコンスキル
		m_IconSkillEff.SetActive(false);
		
		// スキルエフェクトの非表示
		m_ComSkillEff.disp(false);
		
		//ボイス
		if(m_CharaID == 0)		
		{
			// NOP
		}
		else if(m_SkillType == BattleConfig.BattleSkillType.PlayerAttack || m_SkillType == BattleConfig.BattleSkillType.EnemyAttack)
		{
			UtilBattle.PlayVoice(BattleConfig.VoiceCue.BTL_CUTIN_PLAYER_ATTACK, m_CharaID, null);
		}
		else if(m_SkillType == BattleConfig.BattleSkillType.PlayerBuff || m_SkillType == BattleConfig.BattleSkillType.EnemyBuff)
		{
			UtilBattle.PlayVoice(BattleConfig.VoiceCue.BTL_CUTIN_PLAYER_BUFF, m_CharaID, null);
		}
		
		// Polls every frame until the shared skill effect reports its end, then hides it.
		do
		{
			yield return null;
		}
		while(!m_ComSkillEff.CheckEnd());
		m_ComSkillEff.hide();

		//アイコンをもとに戻す
		yield return StartCoroutine(UtilBattle.ChangeValue(1107,349,-124,(value) =>
		{
			iconScale.x = value;
     		m_CharaIcon.SetCharaIconImgPosition(iconScale);
		}, null));
		
		
		// Attack skills use the left stand effect and buff skills use the right one, for both
		// player and enemy sides.
		if(m_SkillType == BattleConfig.BattleSkillType.PlayerAttack || m_SkillType == BattleConfig.BattleSkillType.EnemyAttack)
		{
			m_PlayStandEff = m_LeftStandEff;
		}
		else if(m_SkillType == BattleConfig.BattleSkillType.PlayerBuff || m_SkillType == BattleConfig.BattleSkillType.EnemyBuff)
		{
			m_PlayStandEff = m_RightStandEff;
		}
		
		//立ち絵演出
		m_PlayStandEff.CharaImg.sprite = m_CardStand;
		Vector3 standPosition = m_PlayStandEff.CharaImg.rectTransform.anchoredPosition3D;
		standPosition.y = 351.3f*1000;
		m_PlayStandEff.CharaImg.rectTransform.anchoredPosition3D = standPosition;
		m_PlayStandEff.CharaImg.rectTransform.localScale = new Vector3(980,1470,411);
		m_PlayStandEff.CharaImg.SetNativeSize();
		m_PlayStandEff.disp(false);
		m_PlayStandEff.AnimatorData.SetBool("mst_personal_status",true);
		
		yield return UtilBattle.CreateWaitForSeconds((int)508.9f);
		
		
		//スキルエフェクトの表示
		m_SkillEff.disp(false);
		
		// Each Check call keeps its own index by ref, so each timed entry in the setting data can
		// move its index forward as elapsedTime passes it.
		CutInSkillSetting cutInSetting = m_SkillEff.GetComponent<CutInSkillSetting>();
		CutInSkillSetting.sSkillSetting skillSettingData = cutInSetting.GetSkillSetting();
		float elapsedTime = 0;
		int damageHitIndex = 0;
		int iconShakeIndex = 0;
		int screenShakeIndex = 0;
		int playSeIndex = 0;
		
		do
		{
			CheckDamageHit(elapsedTime,ref skillSettingData,ref damageHitIndex);
			CheckScrShake(elapsedTime,ref skillSettingData.screenShakes,ref screenShakeIndex);
			CheckIconShake (elapsedTime, ref skillSettingData.iconShakes, ref iconShakeIndex);
			CheckPlaySE(elapsedTime,ref skillSettingData,ref playSeIndex);
			CheckHideChara(elapsedTime,cutInSetting.HideCharaTime);
			yield return null;
			// Time is added after the yield, so the first round of checks runs at an elapsed time
			// of zero.
			elapsedTime += BattleManager.masterDeltaTime;
		}
		while(elapsedTime < cutInSetting.m_EndTime);
		
		if(SingletonMonoBehaviour<BattleManager>.Instance.GetBattleLog.DEEIMEPEOBL())
		{
			FlickSettings.FIDOBAMOFHG = 68f;
		}

		// If HideCharaTime lies past m_EndTime, this loop keeps waiting and checking until that
		// time is reached.
		while(elapsedTime < cutInSetting.HideCharaTime)
		{
			yield return null;
			elapsedTime += BattleManager.masterDeltaTime;
			CheckHideChara(elapsedTime,cutInSetting.HideCharaTime);
		}
		
		// When this check is true, the end callback runs and the coroutine stops. That skips the
		// wait for the stand effect, End and the position resets.
		if(SingletonMonoBehaviour<BattleManager>.Instance.GetBattleLog.DEEIMEPEOBL())
		{
			if(null != m_endCallback)
			{
				m_endCallback();
			}
			yield break;
		}
		
		do
		{
			yield return null;
		}
		while(!m_PlayStandEff.CheckEnd());
		
		m_SkillEff.hide();
		m_PlayStandEff.hide();
		
		End();
		
		// After End, each player and enemy character is put back at its initial position.
		for(int i = 0; i < SingletonMonoBehaviour<BattleManager>.Instance.GetPlayerCharaManager.Get().Count; i++)
		{
			SingletonMonoBehaviour<BattleManager>.Instance.GetPlayerCharaManager.Get()[i].SetInitPos();
		}
		for(int i = 0; i < SingletonMonoBehaviour<BattleManager>.Instance.GetEnemyCharaManager.Get().Count; i++)
		{
			SingletonMonoBehaviour<BattleManager>.Instance.GetEnemyCharaManager.Get()[i].SetInitPos();
		}
	}

	#endregion
}
