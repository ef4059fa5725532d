/*
 * Sets up an enemy battle character from its card data and plays its attack: a cut-in starts, then
 * after half a second each non-null target plays its damage effect. A counter tracks effects that
 * have not finished: each started effect adds one, its finish callback subtracts one, and the end
 * callback runs only after the counter falls back to zero.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BattleEnemy : BattleChara
{
	private CharaData		m_CardData;
	
	public void Init(CharaData chara_data, Sprite charaSpr, Sprite charaThumSpr, GameObject atkEff, GameObject crtAtkEff)
	{
		m_CardData = chara_data;
		// With no card data the base is set up as inactive, with zero HP and no effects.
		if (m_CardData != null) {
			base.Init(true, m_CardData.Hp, m_CardData.MaxHp, charaSpr, charaThumSpr, atkEff, crtAtkEff, null, null);
			SetElementIcon((int)chara_data.ElementId);
		} else {
			base.Init(false, 0, 0, charaSpr, charaThumSpr, null, null, null, null);
		}
	}
	
	public override void DirectingAttack(List<BattleChara> targets, List<long>[] damageList, uint[] target_states, uint criticalType, System.Action endCallback)
	{
		m_DirectingCorou = StartCoroutine(_DirectingAttack(targets, damageList, target_states, criticalType, endCallback));
	}
	
	private IEnumerator _DirectingAttack(List<BattleChara> targets, List<long>[] damageList, uint[] target_states, uint criticalType, System.Action endCallback)
	{
		Hashtable hash;
		int em_count;
		uint atkSeNo;
		
		//----------------------------------------
		//攻撃演出開始
		//----------------------------------------
		em_count = 0;
		
		hash = new Hashtable();
		hash.Add("chara_spr", m_CharaSpr);
		hash.Add("atkEff", GetAttackEffect());
		atkSeNo = GetAtkSeNo(criticalType);
		hash.Add("atkSeNo", atkSeNo);
		
		// The increment happens before the effect starts, so the wait loop below cannot see zero
		// while this effect is still running.
		em_count++;	// 終了イベント分
		BattleCutInManager.Instance.StartCutIn(BattleCutInManager.CutInType.EnemyAttack,hash, () =>
		{
			em_count--;
		});
		
		//カットインが終わるまで待つ
		yield return UtilBattle.CreateWaitForSeconds(0.5f);
		
		//ダメージ演出開始
		for (int i = 0; i < targets.Count; ++i) {
			if (targets[i] == null) {
				continue;
			}
			em_count++;	// 終了イベント分
			// Only the first value in each target's damage list is shown.
			targets[i].DirectingDamage(damageList[i][0], target_states[i], true, () =>
			{
				em_count--;
			});
		}
		
		//演出終了待ち
		while(0 < em_count) {
			yield return null;
		}
		
		if (endCallback != null) {
			endCallback();
		}
	}
	
	/// <summary>
	/// The returned sound number does not depend on criticalType.
	/// </summary>
	public uint GetAtkSeNo(uint criticalType)
	{
		//攻撃SE決定
		return 39;
	}
	
}
