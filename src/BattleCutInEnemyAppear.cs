/*
 * Plays the enemy-appearance cut-in for a battle wave. FirstInitialize creates the child cut-in
 * once and must run before Initialize, which picks the wave sprite. TimeLine then shows the child
 * with a sound effect and waits for it to finish.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class BattleCutInEnemyAppear : BattleCutInBase {

	[SerializeField]
	protected GameObject 		m_CutInEnemyApperPref;
	[SerializeField]
	protected UnityUIAtlas		m_battleUIAtlas;

	CutInChild	m_CutInChild;

	//==============================================
	//
	// 公開関数
	//
	//==============================================

	public override void FirstInitialize()
	{
		base.FirstInitialize();

		m_CutInChild = (Instantiate(m_CutInEnemyApperPref) as GameObject).GetComponent<CutInChild>();
		UtilBattle.AttachObject(m_CutInChild.gameObject, this.transform);
	}

	public override void Initialize(System.Collections.Hashtable hash, System.Action	endCallback = null)
	{
		// The hash must hold a boxed uint under "battle_num"; any other boxed type fails the
		// unboxing cast.
		uint	battlenum = (uint)hash["battle_num"];
		// For example, battlenum 3 gives "battle_enemyappear_wave_03".
		Sprite	sp = m_battleUIAtlas.GetSprite("battle_enemyappear_wave_" + battlenum.ToString("00"));
		m_CutInChild.SetSpriteRenderer(0, sp);

		base.Initialize(hash, endCallback);
	}

	public override void Display()
	{
		m_CutInChild.hide();

		base.Display();
	}

	public override	void Hide()
	{
		m_CutInChild.hide();

		base.Hide();
	}

	//==============================================
	//
	// 個別Cut-in専用関数
	//
	//==============================================

	protected override IEnumerator TimeLine()
	{
		m_CutInChild.disp(false);

		SoundManager.PlaySE( 19u, false );

		bool	isEnd = false;
		// Polls CheckEnd once per frame until the child reports that it has finished.
		while(!isEnd)
		{
			isEnd = m_CutInChild.CheckEnd();
			yield return null;
		}

		m_CutInChild.hide();

		// Called only after the child is hidden.
		End();
	}
}
