/*
 * Replays server-supplied battle logs and drives the battle state machine through its win, lose,
 * continue, next-wave, result and resource-release modes. Battle() reads the log entry at
 * m_NowBattleLogCount and hands it to Attack, Heal, Skill or DoubleAttack. Each of these resolves
 * its targets, then either writes final HPs at once when m_IsSkip is set or starts an animation on
 * a chara manager; the phase becomes BattlePhase.End immediately or from a completion delegate.
 * The Mode* methods step through m_ModeState (Start, Wait, End) and switch modes with
 * ChangeBattleMode. Server calls go through Api.Request: APIHeal replaces the log, APIContinue
 * reloads battle data, and APIResult fills m_ResultData, which ModeResult waits for.
 */
using System.Text;
using System;
using System.Collections.Generic;
using System.Collections;

using UnityEngine;

public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
	//=========================================================================
	private void Battle()
	{
		// Reads the entry at the current log index; that index must be within m_Battle_log, and
		// this method never advances it.
		BattleActionData btLog = m_Battle_log[m_NowBattleLogCount];

		// ActionType is stored as a number and cast to the enum. Any value outside the four
		// handled cases does nothing, so this method leaves m_ModeState unchanged.
		switch((BattleConfig.BattleActionType)btLog.ActionType)
		{
		case BattleConfig.BattleActionType.Attack:
			Attack(btLog);
			break;
		case BattleConfig.BattleActionType.Heal:
			Heal(btLog);
			break;
		case BattleConfig.BattleActionType.Skill:
			Skill(btLog);
			break;
		case BattleConfig.BattleActionType.DoubleAttack:
			DoubleAttack(btLog);
			break;
		default:
			break;
		}
	}

	//=========================================================================
	private List<BattleChara> GetTargetChara(BattleActionData btLog, BattleConfig.TeamType targetTeam, bool allFlag = false)
	{
		// The list always has s_READONLY_CHARA_MAX entries. Slot i holds the chara whose 1-based
		// id i+1 appears in TargetIds, and every other slot stays null. For example, TargetIds
		// {1,3} with a max of 4 gives [c0, null, c2, null]. Because the list is positional,
		// SetDamageOnly can index the HP and state arrays by the same slot.
		List<BattleChara> chara = new List<BattleChara>();

		for (int i = 0; i < BattleConfig.s_READONLY_CHARA_MAX; i++)
		{
			BattleChara battle_chara = null;
			if (btLog.TargetIds.Contains((uint)(i+1)))
			{
				switch (targetTeam)
				{
					case BattleConfig.TeamType.Player:
						battle_chara = m_BtPlayerManager.GetBattleChara(i);
						break;
					case BattleConfig.TeamType.Enemy:
						battle_chara = m_BtEnemyManager.GetBattleChara(i);
						break;
					// Any team other than Player or Enemy, including None, leaves every slot null.
					default:
						break;
				}
			}
			chara.Add(battle_chara);
		}

		return chara;
	}

	//=========================================================================
	private BattleConfig.TeamType GetTargetTeam(BattleConfig.TeamType playerTeam)
	{
		// Maps a team to its opponent. Every other value maps to None, and GetTargetChara then
		// returns only nulls.
		BattleConfig.TeamType ret = BattleConfig.TeamType.None;
		switch (playerTeam)
		{
			case BattleConfig.TeamType.Player:
				ret = BattleConfig.TeamType.Enemy;
				break;
			case BattleConfig.TeamType.Enemy:
				ret = BattleConfig.TeamType.Player;
				break;
			default:
				break;
		}
		return ret;
	}

	//=========================================================================
	private void Attack(BattleActionData btLog)
	{
		// PlayerTeam is the acting side, and 0 is treated as the player side later in this method.
		// Targets are always on the opposite team.
		BattleConfig.TeamType target_team = GetTargetTeam((BattleConfig.TeamType)btLog.PlayerTeam);
		List<BattleChara> target = GetTargetChara(btLog, target_team, false);

		// Skip mode shows no animation: it writes the final HPs from the log and ends the phase in
		// the same call.
		if (m_IsSkip)
		{
			uint[] targetHpList = null;
			// The HP array is taken from the side being hit, so it lines up with the target slots.
			if (target_team == BattleConfig.TeamType.Enemy) {
				targetHpList = btLog.EnemyHps;
			} else {
				targetHpList = btLog.UserHps;
			}
			SetDamageOnly(btLog, target, targetHpList);
			m_ModeState = BattlePhase.End;
			return;
		}
		
		BattleCharaManager attacker = null;
		if (btLog.PlayerTeam == 0)
		{
			attacker = m_BtPlayerManager;
		}
		else
		{
			attacker = m_BtEnemyManager;
		}
		
		// Only player-side attacks record m_NowActChara; an enemy attack leaves the previous value
		// in place.
		if (btLog.PlayerTeam == 0)
		{
			// The delegate ends the phase when the animation finishes. Until then m_ModeState
			// keeps its current value and the polling loop does not move on.
			m_NowActChara = attacker.DirectingAttack(btLog.FirstPlayerId, target, btLog.DamageLists, btLog.TargetStates,btLog.CriticalType, delegate()
				{
					m_ModeState = BattlePhase.End;
				});	
		}
		else
		{
			attacker.DirectingAttack(btLog.FirstPlayerId, target, btLog.DamageLists, btLog.TargetStates,btLog.CriticalType, delegate()
			{
				m_ModeState = BattlePhase.End;
			});	
		}
	}

	//=========================================================================
	private void SetDamageOnly(BattleActionData btLog, List<BattleChara> targets, uint[] targetHps)
	{
		// The list has one entry per chara slot, so targetHps and TargetStates must have at least
		// that many entries. Null slots are the untargeted ones and are skipped.
		for (int i = 0; i < targets.Count; i++)
		{
			if (targets[i] != null)
			{
				targets[i].SetHP(targetHps[i], btLog.TargetStates[i]);
			}
		}
		
		// Even when the action is skipped, a player action still updates the acting chara.
		if (btLog.PlayerTeam == 0)
		{
			m_NowActChara = m_BtPlayerManager.GetBattleChara(btLog.FirstPlayerId);
		}
	}

	//=========================================================================
	private void Heal(BattleActionData btLog)
	{
		// While skipping, no heal request is offered or sent; the phase simply ends.
		if (m_IsSkip)
		{
			m_ModeState = BattlePhase.End;
			return;
		}
		

		
		// Only player-side heals are handled. For an enemy heal this method leaves m_ModeState
		// unchanged.
		if (btLog.PlayerTeam == 0)
		{
			Hashtable data = new Hashtable();
			data["userID"] = UserSession.UserId2;
			data["turnID"] = btLog.BattleTurn;

			// Stage battles also send the area and the current wave id along with the turn.
			if (m_BattleType == BattleType.StageBattle)
			{
				data["areaID"] = m_AreaId;
				data["waveID"] = m_battleData.Waves[m_NowWaveNum].WaveId;
			}

			// The manager receives three callbacks: one sends the request through APIHeal, one
			// counts a refusal through UserRejectHeal, and one ends the phase. The manager decides
			// which of them run and when.
			m_BtPlayerManager.DirectingRequestHeal(btLog.FirstPlayerId, data, delegate(Hashtable requestHash, Action endCallback) {
				APIHeal(requestHash, endCallback);
			}, delegate() {
				UserRejectHeal();
			}, delegate() {
				m_ModeState = BattlePhase.End;
			});
		}
	}

	//=========================================================================
	private void APIHeal(Hashtable requestHash, Action endCallback)
	{
		// An empty url means the battle type is none of the three known ones. In that case no
		// request is made and endCallback is never called.
		string url = string.Empty;
		
		if (m_BattleType == BattleType.StageBattle) {
			url = "battle/recovery";
			// While the tutorial is still running, stage recovery uses the tutorial endpoint.
			if (TutorialManager.IsNotEnded) {
				url = "tutorial/battleRecovery";
			}
		}
		else if (m_BattleType == BattleType.PvPBattle) {
			url = "pvp/recovery";
		}
		else if (m_BattleType == BattleType.CoopBattle) {
			url = "eventRaid/bossRecovery";
		}
		
		if (url != string.Empty) {
			Api.Request(url, requestHash,
			(object result)=> {
				HealResponse healAPI = new HealResponse(result);
				// The heal response replaces the whole replay log, so the rest of the battle is
				// replayed from the server's new logs, from the HP its heal entry gives.
				m_Battle_log = healAPI.BattleData.BattleLogs;
				// Every chara's HP is reset from the new log at the current index, so
				// m_NowBattleLogCount must still be a valid index in the replaced log.
				m_BtPlayerManager.SetAllCharaHPCalcState(m_Battle_log[m_NowBattleLogCount].UserHps);
				m_BtEnemyManager.SetAllCharaHPCalcState(m_Battle_log[m_NowBattleLogCount].EnemyHps);
				m_HealData = healAPI.HealData;
				// Cost, cost UI and badge counts are updated only when the reply carries heal
				// data.
				if (m_HealData != null) {
					UpdateCost(m_HealData.Cost);
					m_BattleUIMgr.SetCost(m_HealData.Cost);
					BadgeManager.UpdateBadgeCount();
				}
				if (endCallback != null)
				{
					endCallback();
				}
			},
			APIHealFailed,
			true);
		}
	}

	//=========================================================================
	private IEnumerator Failed()
	{
		// Runs as the failure coroutine for the continue and result requests. In a coop battle
		// against a player who is not a friend, it either opens the helper or sends a help
		// request, depending on that player's HelpState. In other battles it may open the helper
		// when a lose-count threshold is reached. It then yields until that UI reports it is done.
		bool isOpenHelp = false;
		bool isSendCoopHelpRequest = false;

		if ((m_BattleType == BattleType.CoopBattle))
		{
			PlayerModel model = PlayerHelper.FindPlayer(this.m_battleData.User.PlayerId);
			if (model != null)
			{
				if (!UserSession.FriendList.Contains(model.PlayerId))
				{
					if (model.HelpState == HelpRequestType.OpenHelp)
					{
						isOpenHelp = true;
					}
					else if (model.HelpState == HelpRequestType.SendRequest)
					{
						isSendCoopHelpRequest = true;
					}
				}
			}
		}
		else
		{
			// The helper opens only after an all-win, and only when this loss would bring
			// LoseCount up to the configured count; for example, LoseCount 2 with a count of 3
			// opens it.
			if (m_IsAllWin && UserSession.LoseCount + 1 == BattleConfig.s_READONLY_HELP_BATTLE_FIRST_WAKE_UP_COUNT)
			{
				isOpenHelp = true;
			}
		}

		if (isOpenHelp)
		{
			PlayerHelperObject.Instance.Open();
			// Yielding one frame first lets Open take effect before IsClosed is polled.
			yield return null;
			while (!PlayerHelperObject.Instance.IsClosed())
			{
				yield return null;
			}
		}

		if (isSendCoopHelpRequest)
		{
			CoopHelpRequest.Send();
			yield return null;
			while (!CoopHelpRequest.IsFinished)
			{
				yield return null;
			}
		}
		
		yield return null;
	}

	//=========================================================================
	private void UserRejectHeal()
	{
		// FirstPlayerId indexes the per-chara refusal counters, and ids outside the array are
		// ignored. APIResult sends these counts to the server.
		if (m_Battle_log[m_NowBattleLogCount].FirstPlayerId < m_RejectHealCountList.Length)
		{
			m_RejectHealCountList[m_Battle_log[m_NowBattleLogCount].FirstPlayerId]++;
		}
	}

	//=========================================================================
	private void Skill(BattleActionData btLog)
	{
		if (m_IsSkip)
		{
			m_ModeState = BattlePhase.End;
			return;
		}
		
		// Skills are looked up by the string form of ActionTypeValue. A missing master entry ends
		// the phase without any animation.
		SkillMaster skill_info = MasterTable<SkillMaster>.Lookup((btLog.ActionTypeValue).ToString());
		
		if (skill_info == null)
		{
			m_ModeState = BattlePhase.End;
			return;
		}
		
		// The skill type combines the acting team with whether it targets its own side, and the
		// target team is derived from that type.
		BattleConfig.BattleSkillType skill_type = CalcSkillType(btLog);
		BattleConfig.TeamType target_team = GetSkillTargetTeam(btLog, skill_type);
		List<BattleChara> target = GetTargetChara(btLog, target_team, false);
		
		// スキル発動するバトルキャラ・スキルレベル・スキルタイプ・スキルターゲット
		if (btLog.PlayerTeam == 0)
		{
			// Player skills always animate, and the delegate ends the phase when the animation
			// finishes.
			m_NowActChara = m_BtPlayerManager.DirectingSkill(btLog.FirstPlayerId, target, skill_info.SkillId, skill_type, btLog.DamageLists, btLog.TargetStates, delegate()
				{
					m_ModeState = BattlePhase.End;
				});
		}
		else if (m_BattleType == BattleType.PvPBattle)
		{
			// Enemy skills are animated only in PvP.
			m_NowActChara = m_BtEnemyManager.DirectingSkill(btLog.FirstPlayerId, target, skill_info.SkillId, skill_type, btLog.DamageLists, btLog.TargetStates, delegate()
				{
					m_ModeState = BattlePhase.End;
				});
		}
		else
		{
			// Enemy skills in battle types other than PvP are not shown, and the phase ends at
			// once.
			m_ModeState = BattlePhase.End;
		}
	}

	//=========================================================================
	private BattleConfig.BattleSkillType CalcSkillType(BattleActionData btLog)
	{
		// PlayerBuff is the fallback when PlayerTeam is neither Player nor Enemy.
		BattleConfig.BattleSkillType skill_type = BattleConfig.BattleSkillType.PlayerBuff;
		switch ((BattleConfig.TeamType)btLog.PlayerTeam)
		{
			case BattleConfig.TeamType.Player: // 自分がスキル発動
				// Targeting your own team counts as a buff. For example, PlayerTeam Enemy with
				// TargetTeam Player gives EnemyAttack.
				if (btLog.PlayerTeam == btLog.TargetTeam)
				{
					skill_type = BattleConfig.BattleSkillType.PlayerBuff;
				}
				else
				{
					skill_type = BattleConfig.BattleSkillType.PlayerAttack;
				}
				break;
			case BattleConfig.TeamType.Enemy: // 相手がスキル発動
				if (btLog.PlayerTeam == btLog.TargetTeam)
				{
					skill_type = BattleConfig.BattleSkillType.EnemyBuff;
				}
				else
				{
					skill_type = BattleConfig.BattleSkillType.EnemyAttack;
				}
				break;
			default:
				break;
		}
			return skill_type;
	}
	
	//=========================================================================
	private BattleConfig.TeamType GetSkillTargetTeam(BattleActionData btLog, BattleConfig.BattleSkillType skillType)
	{
			BattleConfig.TeamType ret = BattleConfig.TeamType.None;
			
			// PlayerBuff and EnemyAttack both land on the player team, while PlayerAttack and
			// EnemyBuff land on the enemy team. Any other type gives None.
			if (skillType == BattleConfig.BattleSkillType.PlayerBuff || skillType == BattleConfig.BattleSkillType.EnemyAttack)
			{
				ret = BattleConfig.TeamType.Player;
			}
			else if (skillType == BattleConfig.BattleSkillType.PlayerAttack || skillType == BattleConfig.BattleSkillType.EnemyBuff)
			{
				ret = BattleConfig.TeamType.Enemy;
			}
			
			return ret;
	}
	
	//=========================================================================
	private void DoubleAttack(BattleActionData btLog)
	{
			// Resolves targets and handles skip exactly as Attack does.
			BattleConfig.TeamType target_team = GetTargetTeam((BattleConfig.TeamType)btLog.PlayerTeam);
			List<BattleChara> target = GetTargetChara(btLog, target_team, false);
			
			if (m_IsSkip)
			{
				uint[] targetHpList = null;
				if (target_team == BattleConfig.TeamType.Enemy) {
					targetHpList = btLog.EnemyHps;
				} else {
					targetHpList = btLog.UserHps;
				}
				SetDamageOnly(btLog, target, targetHpList);
				m_ModeState = BattlePhase.End;
				return;
			}
			
			BattleCharaManager doubleAttacker = null;
			if (btLog.PlayerTeam == 0)
			{
				doubleAttacker = m_BtPlayerManager;
			}
			else
			{
				doubleAttacker = m_BtEnemyManager;
			}
			
			// Unlike Attack, this passes every participant id in PlayerIds and records
			// m_NowActChara for either team.
			m_NowActChara = doubleAttacker.DirectingDoubleAttack(btLog.PlayerIds, target, btLog.DamageLists, btLog.TargetStates, delegate()
			                                                     {
				m_ModeState = BattlePhase.End;
			});	
	}
	
	//=========================================================================
	private void ModeWin()
	{
		// On Start, it begins the wave-win or all-win sequence once and moves to Wait. The null
		// check on m_WinCoroutine prevents a second sequence from being started.
		if (m_ModeState == BattlePhase.Start)
		{
			// Wave数を超えるまで
			if (m_WinCoroutine == null)
			{
				m_ModeState = BattlePhase.Wait;
				
				// Wave終了時
				if (m_NowWaveNum + 1 < m_battleData.CurrentWaveIndex)
				{
					// CurrentWaveIndex is compared as a wave count here. With a value of 3, waves
					// 0 and 1 are wave wins and wave 2 leads to AllWin.
					WaveWin();
				}
				
				// 全Wave終了時
				else
				{
					AllWin();
				}
			}
		}
		else if (m_WinCoroutine != null)
		{
			// WaveWin中のスキップ
			if (m_IsSkip && m_NowWaveNum + 1 < m_battleData.CurrentWaveIndex)
			{
				// WaveWinの演出を飛ばす
				base.StopCoroutine(m_WinCoroutine);
				// Skipping during a wave win stops the animation before it can call ModeWinEnd, so
				// this branch hides the wave-end object and calls ModeWinEnd itself.
				m_WaveEndObj.Hide();
				ModeWinEnd();
			}
		}
	}

	//=========================================================================
	private void ModeWinEnd()
	{
		// Wave数のカウントを回して再び！
		m_NowWaveNum += 1;

		// 全体の終了判定
		if (m_NowWaveNum < m_battleData.CurrentWaveIndex) 
		{
			// Hides the win cut-in before the next wave starts.
			SingletonMonoBehaviour<BattleCutInManager>.Instance.cutInWin.hide();
			if (!m_IsSkip)
			{
				// Resets the log index and turn to 0 and the phase to Start, so the new wave
				// replays its log from the beginning and ModeGoNextWave begins at its Start case.
				m_WinCoroutine = null;
				m_NowBattleLogCount = 0;
				m_NowTurn = 0;
				m_ModeState = BattlePhase.Start;
				ChangeBattleMode(BattleState.GoNextWave);
			}
			else
			{
				m_WinCoroutine = null;
				m_NowBattleLogCount = 0;
				m_NowTurn = 0;
				m_ModeState = BattlePhase.Start;
				ChangeBattleMode(BattleState.GoNextWave);
			}
		}
		else 
		{
			// On the last wave, hi-speed and skip are switched off before the mode changes to
			// Result.
			m_WinCoroutine = null;
			if (m_IsHiSpeed)
			{
				ChangeHiSpeedFlag();
			}
			if (m_IsSkip)
			{
				m_IsSkip = false;
			}
			ChangeBattleMode(BattleState.Result);
		}
	}
	
	//=========================================================================
	private void WaveWin()
	{
		// Without skip, the wave-win animation runs as a coroutine whose end callback calls
		// ModeWinEnd. With skip, ModeWinEnd runs immediately.
		if (!m_IsSkip)
		{
			m_WinCoroutine = base.StartCoroutine(DirectingWaveWin( delegate()
				{
					this.ModeWinEnd();
				}));
		}
		else
		{
			this.ModeWinEnd();
		}
	}

	//=========================================================================
	private void AllWin()
	{
		// The win result request goes out while the animation plays, and ModeResult waits until
		// m_ResultData has been filled.
		APIResult(BattleConfig.BattleResultType.Win, null);
		
		m_BattleMenu.ChangeActive(false);
		InputManager.BackKeyEventClear();
		
		// m_IsSkip is passed by value before it is cleared below, so DirectingAllWin still
		// receives the skip state.
		m_WinCoroutine = base.StartCoroutine(DirectingAllWin(m_IsSkip, delegate()
		         {
					this.ModeWinEnd();
		         }));
		
		if (m_IsSkip)
		{
			m_IsSkip = false;
		}
	}
	
	//=========================================================================
	private IEnumerator DirectingWaveWin(Action endCallback)
	{
		// Shows the wave-win cut-in, waits 0.7 s, turns on the background particles and the
		// wave-end object, and waits another 0.5 s.
		SingletonMonoBehaviour<BattleCutInManager>.Instance.ShowWaveWinCutin();
		yield return new WaitForSeconds(0.7f);

		m_BgParticle.SetOn(5);
		m_WaveEndObj.Show();
		
		yield return new WaitForSeconds(0.5f);
		
		// ここがメインの演出
		List<IEnumerator> list = new List<IEnumerator>();
		
		// Collects the wave-end routine of each non-null chara. AllWaveEnd runs them while the
		// clear jingle plays, and the jingle is stopped once they finish.
		for (int i = 0; i < m_NowAllChara.Count; i++)
		{
			if (m_NowAllChara[i] != null)
			{
				list.Add(m_NowAllChara[i].DirectingWaveEnd());
			}
		}
		
		if (list.Count > 0)
		{
			Coroutine condition = StartCoroutine(SingletonPrefibHolder<JingleManager>.Instance.DirectingBGM(SingletonPrefibHolder<JingleManager>.Instance.WaveClearJingle, false, false));
			yield return StartCoroutine(AllWaveEnd(list, false));
			StopJingle(condition);
		}
		
		yield return new WaitForSeconds(0.1f);
		
		if (endCallback != null)
		{
			endCallback();
		}
	}
	
	//=========================================================================
	private IEnumerator DirectingAllWin(bool skipFlag, Action endCallback)
	{
		// Switches the mode to Wait with the KeepState option for as long as the win sequence
		// runs.
		ChangeBattleMode(BattleState.Wait, BattleModeOption.KeepState);
		
		// Failed also reads m_IsAllWin when it decides whether to open the helper.
		m_IsAllWin = true;
		
		// When skipping, BGM stops and each chara's win info is initialised, since no animation
		// ran.
		if (skipFlag)
		{
			SoundManager.StopBGM();
			foreach (BattleChara chara in m_NowAllChara)
			{
				if (chara != null)
				{
					chara.Init_WinInfo();
				}
			}
		}

		yield return StartCoroutine(NextMoveUIOutEnemy());
		
		yield return StartCoroutine(SingletonMonoBehaviour<BattleCutInManager>.Instance.PlayCutIn(BattleCutInManager.CutInType.Win));

		m_BattleUIMgr.hpScoreIconEndActive.OnEnd();
		m_BattleUIMgr.hpScoreIconEnemyEndActive.OnEnd();
		
		yield return new WaitForSeconds(0.1f);
		
		if (endCallback != null)
		{
			endCallback();
		}
	}

	//=========================================================================
	private IEnumerator NextMoveUIOutEnemy()
	{
		// Moves out the first m_EnemyUICount enemy icons, each staggered by the configured delay.
		// The count is reset to 0 at the end, and ModeLose later compares the same field.
		for (int i = 0; i < m_EnemyUICount; i++)
		{
			StartCoroutine(m_BattleUIMgr.hpScoreIconEnemy_Obj[i].MoveUI(0.2f));
			yield return new WaitForSeconds(BattleConfig.s_READONLY_UI_MOVE_IN_DELAY);
		}
		
		m_BattleUIMgr.objBattleUIBase.RevertToBasedScaleRatio();
		// Uses fixed slots 2 and 3, so hpScoreIconEnemy_Obj needs at least four entries.
		m_BattleUIMgr.hpScoreIconEnemy_Obj[2].HideHexagon();
		m_BattleUIMgr.hpScoreIconEnemy_Obj[3].transform.localScale = new Vector3(3f,3f,1f);
		// Tweens the old hexagon's scale from 3 divided by BaseScaleRatio down to one over the
		// ghost start time. The callback applies its first argument as the scale.
		StartCoroutine(
			SingletonPrefibHolder<Tweener>.Instance.TweenVector3(
				Vector3.one * 3 / BattleUIManager.BaseScaleRatio, 
				Vector3.one,
				BattleConfig.s_READONLY_CHARA_GHOST_START_TIME, 
				delegate(Vector3 from, Vector3 to, float time) {
			m_BattleUIMgr.objOldHexagon.transform.localScale = from;
			
		}, null, false));
		
		StartCoroutine( m_BattleUIMgr.hpScoreIconEnemy_Obj[3].MoveUI(0.2f) );
		
		// Enlarges this plane to 1.1, and NextMoveUIInEnemy restores it to 1.
		this.m_ObjCutInNoEffectPlane.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
		m_EnemyUICount = 0;
	}
	
	//=========================================================================
	private IEnumerator NextMoveUIInEnemy()
	{
		// Reverses NextMoveUIOutEnemy: restores the plane and hexagon scales, shows the slot-2
		// hexagon, and moves all four icons back with the same stagger.
		this.m_ObjCutInNoEffectPlane.transform.localScale = new Vector3(1f, 1f, 1f);
		m_BattleUIMgr.objOldHexagon.transform.localScale = new Vector3(3f,3f,1f);
		m_BattleUIMgr.hpScoreIconEnemy_Obj[2].ShowHexagon();
		
		for (int i = 0; i < 4; i++)
		{
			StartCoroutine(m_BattleUIMgr.hpScoreIconEnemy_Obj[i].MoveUI(0.2f));
			yield return new WaitForSeconds(BattleConfig.s_READONLY_UI_MOVE_IN_DELAY);
		}
		
		m_BattleUIMgr.objOldHexagon.transform.localScale = Vector3.one;
		m_BattleUIMgr.hpScoreIconEnemy_Obj[0].transform.localScale = new Vector3(0.4f,0.4f,1);
	}
	
	//=========================================================================
	private void ModeLose()
	{
		// Clears skip and hi-speed, disables the menu, locks the back key and plays a jingle.
		// Everything that depends on the battle type happens after the lose cut-in finishes.
		if (m_IsSkip)
		{
			m_IsSkip = false;
		}
		
		if (m_IsHiSpeed)
		{
			ChangeHiSpeedFlag();
		}
		
		m_BattleMenu.ChangeActive(false);
		
		InputManager.BackKeyEventLock(true);

		SoundManager.PlayJingle(3);

		SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.Lose, null, delegate()
		                                                                  {
			if (m_BattleType == BattleType.StageBattle)
			{
				//リトライ api呼ぶ
				Action retireEndCallback = delegate()
				{
					APIResult(BattleConfig.BattleResultType.Lose, delegate()
					{
						SingletonMonoBehaviour<BattleCutInManager>.Instance.StopCutIn(BattleCutInManager.CutInType.Lose);
						
						// Goes to the result screen when m_EnemyUICount is 2 or more, and
						// otherwise straight to resource release.
						if (m_EnemyUICount >= 2)
						{
							ChangeBattleMode(BattleState.Result);
						}
						else
						{
							ChangeBattleMode(BattleState.ReleaseResource);
						}
					});
				};

				// If the loss tutorial step has not been seen, that step runs first and then the
				// lose result is sent. Otherwise the player is offered a continue.
				if (!TutorialManager.IsSeccondProgress(TutorialManager.ProgressStepInfo.BattleLoss))
				{
					TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.BattleLoss, delegate() {
						retireEndCallback();
					});
				}
				else
				{
					// コンティニュー確認 (declining sends the lose result)
					PopupContinue();
				}
			}
			else if (m_BattleType == BattleType.PvPBattle)
			{
				APIResult(BattleConfig.BattleResultType.Lose, delegate()
				{
					SingletonMonoBehaviour<BattleCutInManager>.Instance.StopCutIn(BattleCutInManager.CutInType.Lose);
					
					// PvP advances the wave number before moving to the result.
					m_NowWaveNum += 1;
					ChangeBattleMode(BattleState.Result);
				});
			}
			else if (m_BattleType == BattleType.CoopBattle)
			{
				// Coop sends the lose result and then shows the raid defeat message.
				APIResult(BattleConfig.BattleResultType.Lose, LoseEndCoopBattle);
			}

		});


		// どんなBattleでも、Modeは1週する
		ChangeBattleMode(BattleState.Wait);
	}
	
	//=========================================================================
	private void PopupContinue()
	{
		// The first callback continues, the second declines and the third is for the confirm
		// screen. Continuing requires at least s_READONLY_USE_CONTINUE_STONE stones; with fewer,
		// the shop prompt appears instead. Declining sends the lose result and then releases
		// resources.
		PopupManager.ShowPopupBattleContinue(delegate()
		{
			SingletonMonoBehaviour<BattleCutInManager>.Instance.StopCutIn(BattleCutInManager.CutInType.Lose);
			
			if (UserSession.StoneCount >= BattleConfig.s_READONLY_USE_CONTINUE_STONE)
			{
				ChangeBattleMode(BattleState.Continue);
			}
			else
			{
				PopupGoShop();
			}
		}, delegate()
		{
			APIResult(BattleConfig.BattleResultType.Lose, delegate()
			{
				ChangeBattleMode(BattleState.ReleaseResource);
			});
		}, delegate()
		{
			// 確認画面コールバック
		});

	}
	
	//=========================================================================
	private void PopupGoShop()	
	{
		// Both answers come back to the continue popup, yes after the shop closes. The player
		// therefore loops until they either continue or decline.
		PopupManager.ShowTwoSelect(TextLocalizer.GetText(HelpTextKind.Menu, TextKeys.ContinueTitle, "- コンティニュー"), TextLocalizer.GetText(HelpTextKind.Menu, TextKeys.StoneShortageMessage, "- 戦刻石が不足しています。\nショップに移動して戦刻石を購入しますか？"), delegate(bool yes, Action close) 
		{
			close();
			
			if (yes)
			{
				ShopManager.BattleOpenShop(delegate() {
					PopupContinue();
				});
			}
			else
			{
				PopupContinue();
			}
		});
	}

	//=========================================================================
	private void LoseEndCoopBattle()
	{
		// Closing the message stops BGM, then loads the coop raid menu with id 0 and bgm_play
		// false and releases all resources.
		PopupManager.ShowMessage(TextLocalizer.GetText(TextKeys.RaidBossDefeatTitle, "- レイドボス敗走"), TextLocalizer.GetText(TextKeys.RaidBossDefeatMessage, "- レイドボスに敗北しました。\nボス出現画面より再挑戦することができます。\n※再挑戦時、フレンドのデッキを借りて戦うことも\n可能です。"), delegate(Action close) 
		{
			SoundManager.StopBGM();
			
			Dictionary<string, object> sceneInfo = new Dictionary<string, object>();
			sceneInfo.Add("id", (uint)0);
			sceneInfo.Add("bgm_play", false);
			LoadMenuSceneAndAllReleaseResource(SceneId.MenuCoopRaid, sceneInfo);

			close();
		});
	}

	//=========================================================================
	private void ModeGoNextWave()
	{
		// Skip replaces the background instantly and goes straight to resource creation, without
		// the transition.
		if (m_IsSkip)
		{
			// 一瞬で戦場の生成
			m_BGCtr.SetBG(m_BgSprList[m_NowWaveNum]);
			ChangeBattleMode(BattleState.CreateRessourceEveryTime);
			return;
		}

		switch (m_ModeState)
		{
			case BattlePhase.Start:
				
				// Each flag is set by the callback of its own animation, and the Wait case moves
				// on only when all three are true.
				m_GoNextWaveBgFlag = false;
				m_GoNextWaveTextFlag = false;
				m_GoNextWaveMovePlayerFlag = false;
				
				SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.Win, null, delegate()
				{
					m_GoNextWaveTextFlag = true;
				});
		
				// プレイヤーの退場演出開始
				m_BattleUIMgr.InitMove();
				
				// 背景入替演出開始
				m_BGCtr.ChangeBGInit(m_BgSprList[m_NowWaveNum - 1], m_BgSprList[m_NowWaveNum]);
				m_ModeState = BattlePhase.Wait;
				break;
			case BattlePhase.Wait:
				
				// 背景入替の演出終了
				m_BGCtr.ChangingBG(delegate() {
					m_GoNextWaveBgFlag = true;
				});
				
				// プレイヤー演出終了
				if (m_battleData.Waves[m_NowWaveNum - 1].WaveType != 3)
				{
					// The player UI moves back in unless the finished wave's WaveType is 3; in
					// that case its flag is set directly.
					m_BattleUIMgr.MoveInPlayerUI(delegate() {
						m_GoNextWaveMovePlayerFlag = true;
					}, m_IsSkip);
				}
				else
				{
					m_GoNextWaveMovePlayerFlag = true;
				}
				
				// 全演出の終了判定あり
				if (m_GoNextWaveBgFlag && m_GoNextWaveTextFlag && m_GoNextWaveMovePlayerFlag)
				{
					m_ModeState = BattlePhase.End;
				}
			
				break;
			case BattlePhase.End:
				
				// Resets the phase to Start so the next mode begins fresh.
				m_ModeState = BattlePhase.Start;
				ChangeBattleMode(BattleState.CreateRessourceEveryTime);
			
				break;
			default:
				break;
		}
	}

	//=========================================================================
	private void ModeContinue()
	{
		// Sets Wait, re-enables the menu and back key, then starts the purchase flow. The continue
		// request is sent only after a successful purchase.
		ChangeBattleMode(BattleState.Wait);

		m_BattleMenu.ChangeActive(true);
		InputManager.BackKeyEventLock(false);

		BillingItemheck(null);
	}

	//=========================================================================
	private void BillingItemheck(Action endCallback)
	{
		Action billingOK = delegate()
		{
			APIContinue(endCallback);
		};

		// Buys one BattleContinue item. Only a success callback is given.
		PurchaseFlow.StartSettlementFlow(1, PurchaseFlow.ShopItemKind.BattleContinue, billingOK, null);
	}

	//=========================================================================
	private void APIContinue(Action endCallback)
	{
		// Only stage battles are continued through the API; every other type releases resources
		// instead.
		if (m_BattleType == BattleType.StageBattle)
		{
			Hashtable data = new Hashtable();
			data["userID"] = UserSession.UserId2;
			data["areaID"] = m_AreaId;
			data["waveID"] = m_battleData.Waves[m_NowWaveNum].WaveId;
			// The turn id is read from the current wave's own log at the current index.
			data["turnID"] = m_battleData.Waves[m_NowWaveNum].BattleLogs[m_NowBattleLogCount].BattleTurn;
			Api.Request("battle/battleContinue", data, delegate(object result) {
				BattleStageData BattleContinuerAPI = new BattleStageData(result);
				// Reloads the battle with the returned data, ends the phase, restarts the wave's
				// BGM and returns to MainLoop.
				SingletonMonoBehaviour<BattleManager>.Instance.ReloadBattleData(BattleContinuerAPI);
				m_ModeState = BattlePhase.End;
				SoundManager.PlayBGM(m_battleData.Waves[m_NowWaveNum].BgmName);
				ChangeBattleMode(BattleState.MainLoop);
			},
			()=> {
				return Failed();
			},
			true);
			
		}
		else
		{
			ChangeBattleMode(BattleState.ReleaseResource);
		}
	}
	
	//=========================================================================
	private void ModeResult()
	{
		// Returns on each poll until APIResult has filled m_ResultData.
		if (m_ResultData == null)
		{
			return;
		}

		// ここで全てのキャラのアニメを終了させる
		if (!resultInitEnd && !resultInit)
		{
			// Setting both flags makes the setup run only once. The later branch updates the
			// result manager on each poll once resultInit is false again while resultInitEnd stays
			// true.
			resultInitEnd = true;
			resultInit = true;

			Action voiceEndCallback = delegate() {
				UpdateResult(m_ResultData);
			};

			// After a fade-out, it plays the jingle and all-win cut-in, fades in and plays a
			// voice, then calls UpdateResult. Without a fade-out, UpdateResult runs immediately.
			if (ScreenManager.CurrentScreenState == ScreenManager.ScreenState.FinishFadeOut)
			{
				SoundManager.PlayJingle(2);
				SingletonMonoBehaviour<BattleCutInManager>.Instance.ShowAllWinCutin();
				ScreenManager.FadeIn(delegate() {
					if (m_BattleType == BattleType.StageBattle)
					{
						if (m_battleData != null)
						{
							// Uses the first unit of the first wave, so FirstWaveUnits must have
							// at least one entry.
							UtilBattle.PlayVoice(BattleConfig.VoiceCue.Result, m_battleData.FirstWaveUnits[0].Card.CharaId, voiceEndCallback);
						}
						else
						{
							voiceEndCallback();
						}
					}
					else
					{
						SoundManager.PlayVoice("109001_02", 0, delegate() {
							voiceEndCallback();
						});
					}
				});
			}
			else
			{
				voiceEndCallback();
			}
		}
		else if (!resultInit)
		{
			m_ResultMgr.UpdateResult();
		}
	}

	//=========================================================================
	private void ResultEnd()
	{
		// Raid boss results go to Coop mode. Every other result plays a voice and releases
		// resources.
		if (m_ResultData.RaidBoss != null)
		{
			// 全滅判定等を行う必要は無く
			// 一気にMainLoop戦ではなく、協力マルチリザルト見ましょう
			m_ModeState = BattlePhase.Start;
			ChangeBattleMode(BattleState.Coop);
		}
		else
		{
			if (m_battleData != null)
			{
				UtilBattle.PlayVoice(BattleConfig.VoiceCue.Result, m_battleData.FirstWaveUnits[0].Card.CharaId);
			}
			
			ChangeBattleMode(BattleState.ReleaseResource);
		}
	}
	
	//=========================================================================
	private void APIResult(BattleConfig.BattleResultType isWin, Action endCallback)
	{
		Hashtable data = new Hashtable();
		data["userID"] = UserSession.UserId2;
		data["isWin"] = (int)isWin;
		
		StringBuilder refuseCounts = new StringBuilder();
		// Joins the refusal counts with commas, for example [0,2,1] gives "0,2,1". The final
		// element is appended without a trailing comma, so the array needs at least one element.
		for (int i = 0; i < m_RejectHealCountList.Length - 1; ++i)
		{
			refuseCounts.Append(m_RejectHealCountList[i]);
			refuseCounts.Append(",");
		}
		refuseCounts.Append(m_RejectHealCountList[m_RejectHealCountList.Length - 1]);
		data["refuseCounts"] = refuseCounts.ToString();
		
		string url = string.Empty;
		
		switch (m_BattleType)
		{
			case BattleType.StageBattle:
				url = "battle/result";
				if (TutorialManager.IsNotEnded)
				{
					url = "tutorial/battleResult";
				}
				break;
			case BattleType.PvPBattle:
				url = "pvp/result";
				break;
			case BattleType.CoopBattle:
				url = "eventRaid/bossResult";
				break;
			default:
				break;
		}
		
		Api.Request(url, data, delegate(object result) {	
			// m_IsFirstAPIResult is read before it is set to true, so the first result receives
			// its earlier value and every later result receives true.
			m_ResultData = new BattleResultData(
				m_BattleType, 
				result, 
				m_IsFirstAPIResult,
				m_OpenEventQuestList);
			
			m_IsFirstAPIResult = true;
			if (m_ResultData.User != null) {
				// A flag value of 1 enables the reanimate item; any other value disables it.
				m_IsReanimateItem = m_ResultData.User.ReanimateItemFlag == 1;
				m_CostReanimateItems = m_ResultData.User.ReanimateItemCost;
				CheckAFEvent(m_ResultData);
			}
			
			if (endCallback != null)
			{
				endCallback();
			}
		
		}, 
		()=> {
			return Failed();
		}, true);
	}
	
	//=========================================================================
	private void CheckAFEvent(RaidQuestResponse _data)
	{
		if (_data == null)
		{
			return;
		}
		
		if (_data.User == null)
		{
			return;
		}
		
		// Reports a level-achieved event only when the level differs from the previous level.
		if (_data.User.Level != _data.User.PreviousLevel)
		{
			AppsFlyerTracker.TrackPurchaseCurrency(AppsFlyerTracker.TrackedEvent.af_level_achieved, _data.User.Level.ToString());
		}
	}
	
	//=========================================================================
	private void ModeReleaseResource()
	{
		// Stops BGM, parks the mode in Wait, then loads the menu scene that belongs to the battle
		// type while releasing resources.
		SoundManager.StopBGM();
		ChangeBattleMode(BattleState.Wait);

		switch (m_BattleType)
		{
			case BattleType.StageBattle:
				if (TutorialManager.IsNotEnded)
				{
					SingletonMonoBehaviour<TutorialManager>.Instance.SetFirstProgress(TutorialManager.TutorialProgress.BattleResultEnd);
					LoadMenuSceneAndAllReleaseResource(SceneId.MenuEmpty);
				}
				else
				{
					Dictionary<string, object> sceneInfo = new Dictionary<string, object>();
					// CardParam is cast to QuestCategory and passed as the scene's type.
					sceneInfo["type"] = (BuildConfig.QuestCategory)m_battleData.CardParam;
					sceneInfo["area_id"] = m_battleData.AreaId;
					LoadMenuSceneAndAllReleaseResource(SceneId.MenuStageBattleSelect, sceneInfo);
				}
				break;
			case BattleType.PvPBattle:
				LoadMenuSceneAndAllReleaseResource(SceneId.MenuPvPBattleSelect);
				break;
			case BattleType.CoopBattle:
				Dictionary<string, object> coopInfo = new Dictionary<string, object>();
				// The coop top asks eventRaid/top for the raid the result reply names.
				coopInfo["id"] = m_ResultData.MstEventRaidId;
				// Uses the raid id from the result reply, so m_ResultData must be set before this
				// runs.
				LoadMenuSceneAndAllReleaseResource(SceneId.MenuCoopMain, coopInfo);
				break;
			default:
				break;
		}
	}

	//=========================================================================
	private void AllReleaseResource()
	{
		// Nulls every slot of the sprite and object arrays and releases each key in the five
		// resource-key lists.
		for (int i = 0; i < m_CharaObjList.Length; i++)
		{
			m_CharaObjList[i] = null;
		}
		for (int i = 0; i < m_CharaThumSprList.Length; i++)
		{
			m_CharaThumSprList[i] = null;
		}
		for (int i = 0; i < m_CharaCardSprList.Length; i++)
		{
			m_CharaCardSprList[i] = null;
		}
		for (int i = 0; i < m_CharaCardSkillEffList.Length; i++)
		{
			m_CharaCardSkillEffList[i] = null;
		}

		for (int i = 0; i < m_CharaResKeyList.Count; i ++)
		{
			SpriteLoader.ReleaseResource(m_CharaResKeyList[i]);
		}
		
		for (int i = 0; i < m_CharaCardResKeyList.Count; i ++)
		{
			SpriteLoader.ReleaseResource(m_CharaCardResKeyList[i]);
		}
		
		// Enemy sprites are lists of arrays. The inner entries are nulled, but the lists keep
		// their arrays.
		for (int i = 0; i < m_EnemySprList.Count; i ++)
		{
			for (int j = 0; j < m_EnemySprList[i].Length; j ++)
			{
				m_EnemySprList[i][j] = null;
			}
		}

		for (int i = 0; i < m_EnemyThumSprList.Count; i ++)
		{
			for (int j = 0; j < m_EnemyThumSprList[i].Length; j ++)
			{
				m_EnemyThumSprList[i][j] = null;
			}
		}
	
		for (int i = 0; i < m_PvPEnemyCharaObjList.Length; i++)
		{
			m_PvPEnemyCharaObjList[i] = null;
		}
		for (int i = 0; i < m_PvPEnemyCharaThumSprList.Length; i++)
		{
			m_PvPEnemyCharaThumSprList[i] = null;
		}
		for (int i = 0; i < m_PvPEnemyCardSprList.Length; i++)
		{
			m_PvPEnemyCardSprList[i] = null;
		}

		for (int i = 0; i < m_EnemyResKeyList.Count; i ++)
		{
			SpriteLoader.ReleaseResource(m_EnemyResKeyList[i]);
		}

		for (int i = 0; i < m_EnemyThumResKeyList.Count; i ++)
		{
			SpriteLoader.ReleaseResource(m_EnemyThumResKeyList[i]);
		}

		for (int i = 0; i < m_BgSprList.Length; i++)
		{
			m_BgSprList[i] = null;
		}
	
		for (int i = 0; i < m_ResKeyList.Count; i ++)
		{
			SpriteLoader.ReleaseResource(m_ResKeyList[i]);
		}
	}

	//=========================================================================
	private void ModeCoopMenu()
	{
		// Start stops BGM and starts RaidLoad once, then moves to Wait, which idles. End parks the
		// mode in Wait.
		switch (m_ModeState)
		{
			case BattlePhase.Start:
				m_ModeState = BattlePhase.Wait;
				
				SoundManager.StopBGM(false);
				
				StartCoroutine(RaidLoad());
				break;
			case BattlePhase.Wait:
				break;
			case BattlePhase.End:
				ChangeBattleMode(BattleState.Wait);
				break;
			default:
				break;
		}
	}
	//=========================================================================
	private IEnumerator RaidLoad()
	{
		// Uses the same help logic as the coop branch of Failed, but checks the friend list before
		// looking up the player.
		if (m_BattleType == BattleType.CoopBattle)
		{
			if (!UserSession.FriendList.Contains(this.m_battleData.User.PlayerId))
			{
				PlayerModel model = PlayerHelper.FindPlayer(this.m_battleData.User.PlayerId);
				if (model != null)
				{
					if (model.HelpState == HelpRequestType.OpenHelp)
					{
						PlayerHelperObject.Instance.Open();
						yield return null;
						while (!PlayerHelperObject.Instance.IsClosed())
						{
							yield return null;
						}
					}
					else if (model.HelpState == HelpRequestType.SendRequest)
					{
						CoopHelpRequest.Send();
						yield return null;
						while (!CoopHelpRequest.IsFinished)
						{
							yield return null;
						}
					}
				}
			}
		}

		yield return null;
	}
}
