/*
 * Refreshes each of the first s_READONLY_CHARA_MAX enemy slots: a slot with data is set up from
 * the same index of every list and shown, and an empty slot is hidden.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleEnemyManager : BattleCharaManager
{
	public void UpdateData(List<CharaData> enemyList, Sprite[] enemySpriteList, Sprite[] enemyThumSpriteList, List<GameObject> atkEffList, List<GameObject> crtAtkEffList)
	{
		for (int i = 0; i < BattleConfig.s_READONLY_CHARA_MAX; i++) {
			if (enemyList[i] != null) {
				BattleEnemy ene = (BattleEnemy)m_Chara[i];
				ene.Init(enemyList[i], enemySpriteList[i], enemyThumSpriteList[i], atkEffList[i], crtAtkEffList[i]);
				m_Chara[i].Show();
			} else {
				m_Chara[i].Hide();
			}
		}
	}
}
