/*
 * Shows the boss-appearance cut-in. FirstInitialize must run first, because it creates the child
 * object that Initialize and TimeLine use. Initialize sets the child's enemy sprite and
 * wave-number image from the hashtable. TimeLine shows the child, waits 1.5 seconds, plays a
 * sound, waits for the child to finish, hides it and calls End.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ボス出現時カットイン.
/// </summary>
public class BattleCutInBossStart : BattleCutInBase {

	[SerializeField] protected GameObject m_CutInBossPref;

	[SerializeField] protected UnityUIAtlas m_battleUIAtlas;

	private CutInChild m_CutInChild;

	// ===========================================================

	// Use this for initialization
	public override void FirstInitialize() {
		base.FirstInitialize();
		m_CutInChild = (Instantiate(m_CutInBossPref) as GameObject).GetComponent<CutInChild>();
		UtilBattle.AttachObject(m_CutInChild.gameObject, this.transform);
	}

	public override void Initialize(Hashtable hash, Action endCallback=null) {
		// 敵キャラ
		if (hash.ContainsKey("enemy_spr")) {
			ImageHelper.SetAtlasSprite(m_CutInChild.CharaImg, (Sprite)hash["enemy_spr"], true);
		}

		// 第n波の文字
		uint battleNum = (uint)hash["battle_num"];
		// "battle_num" must be in the hashtable as a boxed uint, or the unboxing cast throws. The
		// "00" format pads it to two digits, so 3 gives "battle_bossappear_wave_03".
		Sprite sprWaveNumMoji = m_battleUIAtlas.GetSprite("battle_bossappear_wave_" + battleNum.ToString("00"));
		ImageHelper.SetAtlasSprite(m_CutInChild.CharaImgs[0], sprWaveNumMoji, false);

		// 初期化完了
		base.Initialize(endCallback);
	}

	// カットイン表示開始
	public override void Display() {
		// 表示開始
		m_CutInChild.hide();
		base.Display();
	}

	// カットインを消す
	public override void Hide() {
		base.Hide();
	}

	// タイムライン
	protected override IEnumerator TimeLine() {
		// 表示開始
		m_CutInChild.disp(false);
		yield return UtilBattle.CreateWaitForSeconds(1.5f);
		SoundManager.PlaySE(21u, false);
		
		// カットイン削除
		bool isEnd = false;
		// CheckEnd is polled once per frame until it returns true.
		while(!isEnd) {
			isEnd = m_CutInChild.CheckEnd();
			yield return null;
		}
		m_CutInChild.hide();
		
		// 終了したので呼び出し入口を抜けられるようにしておく
		End();
	}
}
