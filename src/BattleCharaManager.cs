/*
 * Holds one team's fighters in slot order and passes per-slot commands on to them. Init hands in
 * the list, and the other methods read it, reset each fighter, apply logged HP, or start an
 * attack, skill or heal-request effect on the named slot, returning that fighter.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 1チームのキャラ管理 (the fighters of one team, by 0-based slot).
/// </summary>
public class BattleCharaManager
{
	protected List<BattleChara> m_Chara = new List<BattleChara>();

	public void Init(List<BattleChara> charas)
	{
		// Keeps the caller's list object itself, so later changes to that list show here.
		m_Chara = charas;
	}

	public List<BattleChara> Get()
	{
		return m_Chara;
	}

	public BattleChara GetBattleChara(int index)
	{
		return m_Chara[index];
	}

	/// <summary>演出を止めて初期位置へ</summary>
	public void Reset()
	{
		foreach (BattleChara chara in m_Chara)
		{
			chara.StopDirecting();
			chara.SetInitPos();
		}
	}

	/// <summary>ログのHPを反映 (the logged HP of each slot)</summary>
	public void SetAllCharaHPCalcState(uint[] hps)
	{
		// Stops at the shorter of the team and the HP array: five fighters and three HPs set slots
		// 0 to 2 and leave slots 3 and 4 as they were.
		for (int i = 0; i < m_Chara.Count && i < hps.Length; i++)
		{
			m_Chara[i].SetHP(hps[i]);
		}
	}

	public BattleChara DirectingAttack(int id, List<BattleChara> targets, List<long>[] damageList, uint[] target_states, uint criticalType, Action endCallback)
	{
		m_Chara[id].DirectingAttack(targets, damageList, target_states, criticalType, endCallback);
		return m_Chara[id];
	}

	public BattleChara DirectingSkill(int id, List<BattleChara> targets, uint skillId, BattleConfig.BattleSkillType skillType, List<long>[] damageList, uint[] target_states, Action endCallback)
	{
		m_Chara[id].DirectingSkill(targets, skillId, skillType, damageList, target_states, endCallback);
		return m_Chara[id];
	}

	public virtual BattleChara DirectingDoubleAttack(List<int> actors_ids, List<BattleChara> targets, List<long>[] damageList, uint[] target_states, Action endCallback)
	{
		// Only the first id in actors_ids acts, with critical type 0; an empty list throws.
		return DirectingAttack(actors_ids[0], targets, damageList, target_states, 0u, endCallback);
	}

	public BattleChara DirectingRequestHeal(int id, Hashtable requestHash, Action<Hashtable, Action> APIHeal, Action rejectHealCallback, Action endCallback)
	{
		m_Chara[id].DirectingRequestHeal(requestHash, APIHeal, rejectHealCallback, endCallback);
		return m_Chara[id];
	}

	public virtual BattleChara GetRandomChara()
	{
		// Unity's integer Range excludes the max, so a team of 4 picks a slot from 0 to 3.
		return m_Chara[UnityEngine.Random.Range(0, m_Chara.Count)];
	}
}
