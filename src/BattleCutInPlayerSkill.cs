/*
 * Plays a player-skill cut-in that moves the character icon onto an overlay, shows the skill name
 * over the card art, and then drives a timed skill effect that applies damage, screen and icon
 * shakes and sound cues. Initialize reads everything from a hashtable; TimeLine then sequences the
 * stages as a coroutine. During the effect a single clock is advanced each frame and handed to the
 * Check methods, each with its own index into a time-ordered list. Hide puts the icon back under
 * its saved parent and position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class BattleCutInPlayerSkill : BattleCutInBase
{
	[SerializeField]
	private CanvasGroup m_BlackBG;

	[SerializeField]
	private Transform m_CharaIconParent;

	[SerializeField]
	[Header("スキルの共通カットイン")]
	private GameObject m_IconSkillEffPref;

	[SerializeField]
	private CutInChild m_CutInComSkillPref;

	private Sprite m_CardStand;

	private List<BattleChara> m_Targets;

	private BattleChara m_CharaIcon;

	private Vector3 m_OriginIconPosition;

	private Transform m_OriginIconParent;

	private GameObject m_IconSkillEff;

	private CutInChild m_ComSkillEff;

	private BattleConfig.BattleSkillType m_SkillType;

	/// <summary>
	/// One list per target, in the same order as m_Targets; only element 0 of each list is used, as
	/// the total damage for that target.
	/// </summary>
	private List<long>[] m_DamageList;

	/// <summary>
	/// State value passed per target to DirectingDamage, indexed like m_Targets.
	/// </summary>
	private uint[] m_Target_states;

	/// <summary>
	/// Zero means no voice is played; it is set only when the hashtable has a "charaID" entry.
	/// </summary>
	protected uint m_CharaID;

	[SerializeField]
	private CutInChild m_LeftStandEffPref;

	private CutInChild m_LeftStandEff;

	[SerializeField]
	private CutInChild m_RightStandEffPref;

	private CutInChild m_RightStandEff;

	private CutInChild m_SkillEff;

	/// <summary>
	/// Either m_LeftStandEff or m_RightStandEff, picked by skill type in TimeLine; Hide and
	/// CheckHideChara act on whichever one was chosen.
	/// </summary>
	private CutInChild m_PlayStandEff;

	[Header("TEST")]
	private CutInChild m_SkillAttackEff;

	private CutInChild m_SkillBuffEff;

	public override void FirstInitialize()
	{
		base.FirstInitialize();
		m_CharaID = 0u;
		m_IconSkillEff = UnityEngine.Object.Instantiate(m_IconSkillEffPref);
		NumberFormatter.AttachObject(base.gameObject, m_IconSkillEff);
		m_IconSkillEff.SetActive(false);
		m_ComSkillEff = UnityEngine.Object.Instantiate(m_CutInComSkillPref);
		UtilBattle.AttachObject(m_ComSkillEff.gameObject, base.transform);
		// The stand effects are created only when still null, while the icon and common effects
		// are instantiated on every call.
		if (m_LeftStandEff == null)
		{
			m_LeftStandEff = UnityEngine.Object.Instantiate(m_LeftStandEffPref);
			NumberFormatter.AttachObject(base.transform, m_LeftStandEff.transform);
			m_LeftStandEff.hide();
		}
		if (m_RightStandEff == null)
		{
			m_RightStandEff = UnityEngine.Object.Instantiate(m_RightStandEffPref);
			NumberFormatter.AttachObject(base.transform, m_RightStandEff.transform);
			m_RightStandEff.hide();
		}
	}

	/// <summary>
	/// The keys "cardstand", "charaIcon", "targets", "skillType", "skillName", "damageList" and
	/// "target_states" are cast without checks, so each must be present with the right type. Only
	/// "skillEff" and "charaID" are optional.
	/// </summary>
	public override void Initialize(Hashtable hash, Action endCallback = null)
	{
		base.Initialize(endCallback);
		m_CardStand = (Sprite)hash["cardstand"];
		m_CharaIcon = (BattleChara)hash["charaIcon"];
		m_Targets = (List<BattleChara>)hash["targets"];
		m_SkillType = (BattleConfig.BattleSkillType)hash["skillType"];
		if (hash.ContainsKey("skillEff"))
		{
			m_SkillEff = (CutInChild)hash["skillEff"];
			NumberFormatter.AttachObject(base.gameObject, m_SkillEff.gameObject);
		}
		string skillName = (string)hash["skillName"];
		m_DamageList = (List<long>[])hash["damageList"];
		m_Target_states = (uint[])hash["target_states"];
		// Reset first so that a hashtable without "charaID" does not reuse the previous skill's
		// voice.
		m_CharaID = 0u;
		if (hash.ContainsKey("charaID"))
		{
			m_CharaID = (uint)hash["charaID"];
		}
		m_BlackBG.alpha = 0f;
		// Resets the common cut-in portrait to y = 0, unit scale and the sprite's native size
		// before TimeLine animates its y position.
		ImageHelper.SetAtlasSprite(m_ComSkillEff.CharaImg, m_CardStand, true);
		Vector3 anchoredPosition3D = m_ComSkillEff.CharaImg.rectTransform.anchoredPosition3D;
		anchoredPosition3D.y = 0f;
		m_ComSkillEff.CharaImg.rectTransform.anchoredPosition3D = anchoredPosition3D;
		m_ComSkillEff.CharaImg.rectTransform.localScale = new Vector3(1f, 1f, 1f);
		m_ComSkillEff.CharaImg.SetNativeSize();
		// The icon's world position and parent are saved before it is reparented under the
		// overlay, so Hide and TimeLine can put it back.
		m_OriginIconPosition = m_CharaIcon.transform.position;
		m_OriginIconParent = m_CharaIcon.transform.parent;
		m_CharaIcon.transform.SetParent(m_CharaIconParent);
		m_ComSkillEff.Message = skillName;
		// When a TestBattle instance exists, its skill prefab replaces any "skillEff" from the
		// hashtable. The instance is created once and reused on later calls.
		if (SingletonMonoBehaviour<TestBattle>.IsInitialized)
		{
			if (m_SkillAttackEff == null)
			{
				m_SkillAttackEff = UnityEngine.Object.Instantiate(SingletonMonoBehaviour<TestBattle>.Instance.m_SkillEffPref);
			}
			m_SkillEff = m_SkillAttackEff;
			NumberFormatter.AttachObject(base.gameObject, m_SkillEff.gameObject);
			m_SkillEff.hide();
		}
	}

	public override void Display()
	{
		base.Display();
		m_ComSkillEff.hide();
	}

	public override void Hide()
	{
		// The icon is restored only while this component is active and enabled. m_CharaIcon is
		// cleared either way, so later Hide calls skip the restore.
		if (base.isActiveAndEnabled && m_CharaIcon != null)
		{
			m_CharaIcon.transform.SetParent(m_OriginIconParent);
			m_CharaIcon.transform.position = m_OriginIconPosition;
			m_CharaIcon.ChangeRootAlpha(1f);
			m_CharaIcon.SetIconScale(new Vector3(1f, 1f, 1f));
			m_IconSkillEff.SetActive(false);
		}
		m_CharaIcon = null;
		if (m_SkillEff != null)
		{
			m_SkillEff.hide();
		}
		if (m_PlayStandEff != null)
		{
			m_PlayStandEff.hide();
		}
		base.Hide();
	}

	protected override IEnumerator TimeLine()
	{
		StartCoroutine(UtilBattle.ChangeValue(133f, 1276f, 795f, delegate(float a_pos)
		{
			Vector3 position = m_IconSkillEff.transform.position;
			position.x = a_pos;
			m_IconSkillEff.transform.position = position;
		}));
		// The icon effect is attached to the character icon and stays inactive until the skill
		// name has been shown.
		m_CharaIcon.SetCardSkillEffect(m_IconSkillEff);
		m_IconSkillEff.SetActive(false);
		yield return UtilBattle.CreateWaitForSeconds(1179f);
		Vector3 iconScale = new Vector3(202f, 1705f, 1992f);
		yield return StartCoroutine(UtilBattle.ChangeValue(1574f, 23f, 702f, delegate(float n)
		{
			Vector3 position2 = iconScale;
			position2.z = n;
			m_BlackBG.alpha = Mathf.InverseLerp(m_BlackBG.alpha, 0.5f, 1f - n);
			m_BlackBG.transform.position = position2;
		}));
		SoundManager.PlaySE(4294967281u, true);
		yield return UtilBattle.CreateWaitForSeconds(782f);
		m_ComSkillEff.disp(true);
		yield return StartCoroutine(UtilBattle.ChangeValue(205f, 204f, 68f, delegate(float a_pos)
		{
			Vector3 position2 = m_ComSkillEff.CharaImg.rectTransform.anchoredPosition3D;
			position2.y = a_pos;
			m_ComSkillEff.CharaImg.rectTransform.anchoredPosition3D = position2;
		}));
		// The icon goes back to its saved parent and position before the skill effect starts,
		// undoing the reparenting done in Initialize.
		m_CharaIcon.transform.SetParent(m_OriginIconParent);
		m_CharaIcon.transform.position = m_OriginIconPosition;
		m_CharaIcon.ChangeRootAlpha(1f);
		m_CharaIcon.SetIconScale(new Vector3(1f, 1f, 1f));
		yield return UtilBattle.CreateWaitForSeconds(59f);
		SoundManager.PlaySE(65u, true);
		m_IconSkillEff.SetActive(true);
		m_ComSkillEff.disp(false);
		// A voice plays only when a nonzero character ID was supplied. The attack cue is used for
		// PlayerAttack and EnemyBuff, the buff cue for EnemyAttack and PlayerBuff.
		if (m_CharaID != 0)
		{
			if (m_SkillType == BattleConfig.BattleSkillType.PlayerAttack || m_SkillType == BattleConfig.BattleSkillType.EnemyBuff)
			{
				UtilBattle.PlayVoice(BattleConfig.VoiceCue.SkillAttack, m_CharaID, null);
			}
			else if (m_SkillType == BattleConfig.BattleSkillType.EnemyAttack || m_SkillType == BattleConfig.BattleSkillType.PlayerBuff)
			{
				UtilBattle.PlayVoice(BattleConfig.VoiceCue.SkillBuff, m_CharaID, null);
			}
		}
		// Waits for the common cut-in animation to finish before fading the background and moving
		// on to the stand effect.
		while (!m_ComSkillEff.CheckEnd())
		{
			yield return null;
		}
		m_ComSkillEff.hide();
		yield return StartCoroutine(UtilBattle.ChangeValue(1238f, 45f, 1172f, delegate(float a_pos)
		{
			Vector3 position2 = iconScale;
			position2.z = a_pos;
			m_BlackBG.alpha = Mathf.InverseLerp(m_BlackBG.alpha, 0.5f, a_pos);
			m_BlackBG.transform.position = position2;
		}));
		// The stand side follows the same pairing as the voice: left for PlayerAttack and
		// EnemyBuff, right for EnemyAttack and PlayerBuff. For any other type, m_PlayStandEff
		// keeps whatever it held before.
		if (m_SkillType == BattleConfig.BattleSkillType.PlayerAttack || m_SkillType == BattleConfig.BattleSkillType.EnemyBuff)
		{
			m_PlayStandEff = m_LeftStandEff;
		}
		else if (m_SkillType == BattleConfig.BattleSkillType.EnemyAttack || m_SkillType == BattleConfig.BattleSkillType.PlayerBuff)
		{
			m_PlayStandEff = m_RightStandEff;
		}
		m_PlayStandEff.CharaImg.sprite = m_CardStand;
		Vector3 anchoredPosition3D = m_PlayStandEff.CharaImg.rectTransform.anchoredPosition3D;
		anchoredPosition3D.y = 1329f;
		m_PlayStandEff.CharaImg.rectTransform.anchoredPosition3D = anchoredPosition3D;
		m_PlayStandEff.CharaImg.rectTransform.localScale = new Vector3(1931f, 947f, 1515f);
		m_PlayStandEff.CharaImg.SetNativeSize();
		m_PlayStandEff.disp(false);
		m_PlayStandEff.AnimatorData.SetBool("menu_prebox_btn_tab_list", false);
		yield return UtilBattle.CreateWaitForSeconds(1230f);
		m_SkillEff.disp(true);
		CutInSkillSetting skillData = m_SkillEff.GetComponent<CutInSkillSetting>();
		CutInSkillSetting.sSkillSetting setting = skillData.GetSkillSetting();
		// Each Check method fires at most one event per call. Several events with the same start
		// time are therefore spread over consecutive frames rather than firing together.
		float nowtime = 378f;
		int nowDmgHitCount = 0;
		int nowShakeCount = 0;
		int nowIShakeCount = 0;
		int nowSECount = 0;
		CheckDamageHit(nowtime, ref setting, ref nowDmgHitCount);
		CheckScrShake(nowtime, ref setting.screenShakes, ref nowShakeCount);
		CheckIconShake(nowtime, ref setting.iconShakes, ref nowIShakeCount);
		CheckPlaySE(nowtime, ref setting, ref nowSECount);
		CheckHideChara(nowtime, skillData.HideCharaTime);
		yield return null;
		// The skip flag is read once, after the first frame of the effect. When skipping, the end
		// callback runs and the coroutine stops without waiting for the stand effect, hiding the
		// effects or calling End.
		if (!SingletonMonoBehaviour<BattleManager>.Instance.GetBattleLog.IsSkip)
		{
			// The loop keeps running while the hide time is still ahead or any damage, shake or
			// sound list still has entries left. Once all are done, the second loop only advances
			// the clock to the effect's end time.
			while (nowtime < skillData.HideCharaTime || nowDmgHitCount < setting.damageHitTimes.Length || nowShakeCount < setting.screenShakes.Length || nowIShakeCount < setting.iconShakes.Length || nowSECount < setting.seList.Length)
			{
				nowtime += BattleManager.masterDeltaTime;
				CheckDamageHit(nowtime, ref setting, ref nowDmgHitCount);
				CheckScrShake(nowtime, ref setting.screenShakes, ref nowShakeCount);
				CheckIconShake(nowtime, ref setting.iconShakes, ref nowIShakeCount);
				CheckPlaySE(nowtime, ref setting, ref nowSECount);
				CheckHideChara(nowtime, skillData.HideCharaTime);
				yield return null;
			}
			while (nowtime < skillData.m_EndTime)
			{
				nowtime += BattleManager.masterDeltaTime;
				CheckHideChara(nowtime, skillData.HideCharaTime);
				yield return null;
			}
		}
		else
		{
			if (m_endCallback != null)
			{
				m_endCallback();
			}
			yield break;
		}
		// This runs only on the non-skip path and waits until the stand animation, triggered
		// through its "end" flag in CheckHideChara, reports that it has finished.
		while (!m_PlayStandEff.CheckEnd())
		{
			yield return null;
		}
		m_SkillEff.hide();
		m_PlayStandEff.hide();
		End();
		// Player characters are reset starting at index 1, so the one at index 0 is not
		// repositioned here. All enemies are reset.
		for (int i = 1; i < SingletonMonoBehaviour<BattleManager>.Instance.GetPlayerCharaManager.Get().Count; i++)
		{
			SingletonMonoBehaviour<BattleManager>.Instance.GetPlayerCharaManager.Get()[i].SetInitPos();
		}
		for (int j = 0; j < SingletonMonoBehaviour<BattleManager>.Instance.GetEnemyCharaManager.Get().Count; j++)
		{
			SingletonMonoBehaviour<BattleManager>.Instance.GetEnemyCharaManager.Get()[j].SetInitPos();
		}
	}

	/// <summary>
	/// Splits each target's total damage evenly across the hit times using integer division. For
	/// example, a total of 1000 over 3 hits gives 333 per hit. Null targets are skipped, but every
	/// index still reads m_DamageList and m_Target_states.
	/// </summary>
	private void CheckDamageHit(float nowtime, ref CutInSkillSetting.sSkillSetting setting, ref int nowHitCount)
	{
		if (setting.damageHitTimes.Length > nowHitCount && nowtime >= setting.damageHitTimes[nowHitCount])
		{
			for (int i = 0; i < m_Targets.Count; i++)
			{
				if (m_Targets[i] != null)
				{
					m_Targets[i].DirectingDamage(m_DamageList[i][0] / setting.damageHitTimes.Length, m_Target_states[i], true, delegate
					{
					});
				}
			}
			nowHitCount++;
		}
	}

	/// <summary>
	/// A shake's duration is endTime minus startTime. For example, startTime 0.2 and endTime 0.5
	/// shake the root for 0.3.
	/// </summary>
	private void CheckScrShake(float nowtime, ref CutInSkillSetting.sShakeSetting[] screenShakes, ref int nowScrShakeCount)
	{
		if (screenShakes.Length > nowScrShakeCount && nowtime >= screenShakes[nowScrShakeCount].startTime)
		{
			float shakeTime = screenShakes[nowScrShakeCount].endTime - screenShakes[nowScrShakeCount].startTime;
			SingletonMonoBehaviour<BattleManager>.Instance.RootActionObj.InitEffectShake(screenShakes[nowScrShakeCount].m_Cycle, screenShakes[nowScrShakeCount].m_Magnitude);
			SingletonMonoBehaviour<BattleManager>.Instance.RootActionObj.ShakeForEffect(shakeTime);
			nowScrShakeCount++;
		}
	}

	/// <summary>
	/// The shake goes to the side being hit or buffed. For PlayerBuff and EnemyAttack that is the
	/// player root; for PlayerAttack and EnemyBuff it is the enemy root.
	/// </summary>
	private void CheckIconShake(float nowtime, ref CutInSkillSetting.sShakeSetting[] screenShakes, ref int nowIconShakeCount)
	{
		if (screenShakes.Length > nowIconShakeCount && nowtime >= screenShakes[nowIconShakeCount].startTime)
		{
			float shakeTime = screenShakes[nowIconShakeCount].endTime - screenShakes[nowIconShakeCount].startTime;
			BattleMoveEffect battleMoveEffect = null;
			if (m_SkillType == BattleConfig.BattleSkillType.PlayerBuff || m_SkillType == BattleConfig.BattleSkillType.EnemyAttack)
			{
				battleMoveEffect = SingletonMonoBehaviour<BattleManager>.Instance.PlayerRootActionObj;
			}
			else if (m_SkillType == BattleConfig.BattleSkillType.PlayerAttack || m_SkillType == BattleConfig.BattleSkillType.EnemyBuff)
			{
				battleMoveEffect = SingletonMonoBehaviour<BattleManager>.Instance.EnemyRootActionObj;
			}
			battleMoveEffect.InitEffectShake(screenShakes[nowIconShakeCount].m_Cycle, screenShakes[nowIconShakeCount].m_Magnitude);
			battleMoveEffect.ShakeForEffect(shakeTime);
			nowIconShakeCount++;
		}
	}

	/// <summary>
	/// OneShot and Loop both play the cue, with Loop passing true as the second argument. Stop
	/// stops the group with that number. The index advances for every type, including any that no
	/// case handles.
	/// </summary>
	private void CheckPlaySE(float nowtime, ref CutInSkillSetting.sSkillSetting setting, ref int nowPlaySECount)
	{
		if (setting.seList.Length > nowPlaySECount && nowtime >= setting.seList[nowPlaySECount].startTime)
		{
			switch (setting.seList[nowPlaySECount].seType)
			{
			case CutInSkillSetting.SeType.OneShot:
				SoundManager.PlaySE(setting.seList[nowPlaySECount].seNo, false);
				break;
			case CutInSkillSetting.SeType.Loop:
				SoundManager.PlaySE(setting.seList[nowPlaySECount].seNo, true);
				break;
			case CutInSkillSetting.SeType.Stop:
				SoundManager.StopSEGroup(setting.seList[nowPlaySECount].seNo, false);
				break;
			}
			nowPlaySECount++;
		}
	}

	/// <summary>
	/// Sets the stand animator's "end" flag once the clock reaches hideTime. The GetBool check
	/// keeps the flag from being set again on every later frame, and nothing is set while the
	/// battle log is skipping.
	/// </summary>
	private void CheckHideChara(float nowtime, float hideTime)
	{
		if (!SingletonMonoBehaviour<BattleManager>.Instance.GetBattleLog.IsSkip && !(nowtime < hideTime) && !m_PlayStandEff.AnimatorData.GetBool("end"))
		{
			m_PlayStandEff.AnimatorData.SetBool("end", true);
		}
	}
}
