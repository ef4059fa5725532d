/*
 * Loads every sprite, model and effect a battle needs as a Unity coroutine, filling the
 * BattleManager fields that later battle setup reads. Player characters are loaded first. Each
 * asset lands in per-slot arrays at the character's index, so one index refers to the same unit
 * across all arrays. Each background then gets its sprite and the enemy assets for the current
 * battle type. Completion is tracked through one local counter that every counted load callback
 * decrements, with waits placed between groups of loads. When everything has finished, the
 * coroutine field is cleared and the battle mode advances to CreateResourceFirst.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public partial class BattleManager : SingletonMonoBehaviour<BattleManager> {
	/// <summary>
	/// Produces nothing directly; its results are the fields it allocates and fills, so it has to
	/// run to its end before anything reads them.
	/// </summary>
	private IEnumerator LoadBattleResources() {
		// Every per-character array has s_READONLY_CHARA_MAX slots. Loaders write into the slot
		// index they are given, so CharaIndex must stay below this size.
		this.m_CharaObjList = new StoryChara[BattleConfig.s_READONLY_CHARA_MAX];
		this.m_CharaThumSprList = new Sprite[BattleConfig.s_READONLY_CHARA_MAX];
		this.m_CharaCardSprList = new Sprite[BattleConfig.s_READONLY_CHARA_MAX];
		this.m_CardStandSprList = new Sprite[BattleConfig.s_READONLY_CHARA_MAX];
		this.m_CharaAtkEffList = new GameObject[BattleConfig.s_READONLY_CHARA_MAX];
		this.m_CharaCrtAtkEffList = new GameObject[BattleConfig.s_READONLY_CHARA_MAX];
		this.m_CharaCardSkillEffList = new GameObject[BattleConfig.s_READONLY_CHARA_MAX];
		// These lists get one array appended per background, and only in NORMAL and RaidBattle
		// modes.
		this.m_EnemySprList = new List<Sprite[]>();
		this.m_EnemyThumSprList = new List<Sprite[]>();
		this.m_EnemyAtkEffList = new List<GameObject[]>();
		this.m_PvPEnemyCharaObjList = new StoryChara[BattleConfig.s_READONLY_CHARA_MAX];
		this.m_PvPEnemyCharaThumSprList = new Sprite[BattleConfig.s_READONLY_CHARA_MAX];
		this.m_PvPEnemyCardSkillEffList = new GameObject[BattleConfig.s_READONLY_CHARA_MAX];
		this.m_PvPEnemyAtkEffList = new GameObject[BattleConfig.s_READONLY_CHARA_MAX];
		this.m_PvPEnemyCrtAtkEffList = new GameObject[BattleConfig.s_READONLY_CHARA_MAX];
		this.m_PvPEnemyCardStandSprList = new Sprite[BattleConfig.s_READONLY_CHARA_MAX];
		this.m_PvPEnemyCardSprList = new Sprite[BattleConfig.s_READONLY_CHARA_MAX];
		// One background sprite slot per entry; LoadBG writes slot BgIndex.
		this.m_BgSprList = new Sprite[this.m_battleData.FBMNJJEJDHK().Count];
		// Counts loads still pending. Each load adds 1 before it starts and its callback returns
		// it. A callback that never fires keeps the coroutine waiting
		// forever.
		var StepCount = 0;
		for (var CharaIndex = 0; CharaIndex < this.m_battleData.MFMKHNGIGBL.Count; CharaIndex++)
		{
			var CharaData = this.m_battleData.NFJMAMMFLGK()[CharaIndex];
			if(CharaData != null)
			{
				StepCount += 1;
				// The character model loads alone, and the loop below waits for it before the card
				// images start.
				this.LoadStoryChara(CharaData.GetUnitMasterValue().NPKBLCHFMFF(), CharaData.GetUnitMaster().CFEGMKOLHMJ(), CharaIndex, this.m_CharaObjList, () => {-- StepCount;});
				// カードサムネイル読込
				while(StepCount > 0)
				{
					yield return null;
				}
				// The thumbnail and card load at the same time. StepCount goes 0, 1, 2, then back
				// to 0 as both callbacks fire.
				StepCount += 1;
				UtilBattle.LoadCharaThum(this, CharaData.CardId, CharaIndex, this.m_CharaThumSprList, this.m_CharaResKeyList, () => {-- StepCount;});
				StepCount += 1;
				UtilBattle.LoadCharaCard(this, CharaData.CardId, CharaIndex, this.m_CharaCardSprList, this.m_CharaCardResKeyList, () => {-- StepCount;});
				while(StepCount > 0)
				{
					yield return null;
				}
				StepCount += 1;
				UtilBattle.LoadCardStand(this, CharaData.CardId, CharaIndex, this.m_CardStandSprList, this.m_CharaCardResKeyList, () => {-- StepCount;});
				while(StepCount > 0)
				{
					yield return null;
				}
				StepCount += 1;
				// The normal attack effect, critical attack effect and card skill effect are
				// started together, raising StepCount to 3.
				UtilBattle.LoadAttackEffect(this, BattleConfig.UnitKind.Player, CharaData.CardMasterData.CAPJHPGGPKE, false, CharaIndex, this.m_CharaAtkEffList, this.m_CharaCardResKeyList, () => {-- StepCount;});
				StepCount += 1;
				UtilBattle.LoadAttackEffect(this, BattleConfig.UnitKind.Player, CharaData.CardMasterData.GIOEEHDNDGI(), false, CharaIndex, this.m_CharaCrtAtkEffList, this.m_CharaCardResKeyList, () => {-- StepCount;});
				// カード演出を追加
				StepCount += 1;
				UtilBattle.LoadCardSkillEffect(this, CharaData.CardMasterData.IICDNHHMJCA(), CharaIndex, this.m_CharaCardSkillEffList, this.m_CharaResKeyList, () => {-- StepCount;});
				// This waits only until at most one of the three is still pending. The last
				// callback still decrements StepCount later, and the next character's first wait
				// on StepCount > 0 absorbs it.
				while(StepCount > 1)
				{
					yield return null;
				}
			}
			else
			{
				// The arrays are freshly allocated, so these slots are already null. The
				// assignments mark the empty character slot explicitly; the attack effect arrays
				// are left at their default.
				this.m_CharaObjList[CharaIndex] = null;
				this.m_CharaThumSprList[CharaIndex] = null;
				this.m_CharaCardSprList[CharaIndex] = null;
				this.m_CardStandSprList[CharaIndex] = null;
				this.m_CharaCardSkillEffList[CharaIndex] = null;
			}
		}
		// Each background waits for its own sprite before its enemies load, so assets come in
		// strictly one background at a time.
		for (var BgIndex = 0; BgIndex < this.m_battleData.CPBIPJDBFPB().Count; BgIndex++)
		{
			StepCount += 1;
			UtilBattle.LoadBG(this, this.m_battleData.KHKOGPCOALP()[BgIndex].NJPBFNAFHBI, BgIndex, this.m_BgSprList, this.m_ResKeyList, () => {-- StepCount;});
			while(StepCount > 0)
			{
				yield return null;
			}
			if(this.m_BattleType == BattleType.NORMAL)
			{
				var EnemyDataList = this.m_battleData.FBMNJJEJDHK()[BgIndex].NNGNJCIPFFN();
				var EnemySprites = new Sprite[EnemyDataList.Count];
				var EnemyThumbSprites = new Sprite[EnemyDataList.Count];
				var EnemyAttackEffects = new GameObject[EnemyDataList.Count];
				// Each enemy starts three loads, so StepCount rises to 3. The wait at the end of
				// the body brings it back to 0 before the next enemy.
				for (var Cursor = 0; Cursor < EnemyDataList.Count; Cursor++)
				{
					if(EnemyDataList[Cursor] != null)
					{
						StepCount += 1;
						UtilBattle.LoadEnemyChara(this, EnemyDataList[Cursor].FetchEnemyImage(), Cursor, EnemySprites, this.m_EnemyResKeyList, () => {-- StepCount;});
						StepCount += 1;
						UtilBattle.LoadEnemyCharaThum(this, EnemyDataList[Cursor].EnemyImage, Cursor, EnemyThumbSprites, this.m_EnemyThumResKeyList, () => {-- StepCount;});
						StepCount += 1;
						UtilBattle.LoadAttackEffect(this, BattleConfig.UnitKind.Enemy, 23u, true, Cursor, EnemyAttackEffects, this.m_EnemyResKeyList, () => {-- StepCount;});
					}
					else
					{
						// A null enemy keeps its slot so array indices still match enemy
						// positions. The attack effect slot stays at its default null.
						EnemySprites[Cursor] = null;
						EnemyThumbSprites[Cursor] = null;
					}
					while(StepCount > 0)
					{
						yield return null;
					}
				}
				// Appended in background order, so index n of these lists holds the enemies of
				// background n.
				this.m_EnemySprList.Add(EnemySprites);
				this.m_EnemyThumSprList.Add(EnemyThumbSprites);
				this.m_EnemyAtkEffList.Add(EnemyAttackEffects);
			}
			else if(this.m_BattleType == BattleType.PvPBattle)
			{
				for (var PvPEnemyIndex = 0; PvPEnemyIndex < this.m_battleData.NDHJHOHNKBP()[0].DBBALGMHPBK().Count; PvPEnemyIndex++)
				{
					var CurrentWave = this.m_battleData.MFMKHNGIGBL[(int)BattleConfig.UnitKind.Enemy][PvPEnemyIndex];
					if(CurrentWave != null)
					{
						// The model, thumbnail and skill effect loads pass empty callbacks and add
						// 0. The wait below therefore covers only the card and the two attack
						// effects.
						StepCount += 0;
						this.LoadStoryChara(CurrentWave.UnitMasterData.NPKBLCHFMFF(), CurrentWave.UnitMasterData.DPJNKALPDFG(), PvPEnemyIndex, this.m_PvPEnemyCharaObjList, () => {});
						StepCount += 0;
						UtilBattle.LoadCharaThum(this, CurrentWave.CardId, PvPEnemyIndex, this.m_PvPEnemyCharaThumSprList, this.m_EnemyThumResKeyList, () => {});
						StepCount += 1;
						UtilBattle.LoadCharaCard(this, CurrentWave.CardId, PvPEnemyIndex, this.m_PvPEnemyCardSprList, this.m_EnemyResKeyList, () => {-- StepCount;});
						StepCount += 1;
						UtilBattle.LoadAttackEffect(this, BattleConfig.UnitKind.Enemy, CurrentWave.CardMasterData.CAPJHPGGPKE, false, PvPEnemyIndex, this.m_PvPEnemyAtkEffList, this.m_EnemyResKeyList, () => {-- StepCount;});
						StepCount += 1;
						UtilBattle.LoadAttackEffect(this, BattleConfig.UnitKind.Enemy_Critical, CurrentWave.CardMasterData.NDOFNICBLOO(), false, PvPEnemyIndex, this.m_PvPEnemyCrtAtkEffList, this.m_EnemyResKeyList, () => {-- StepCount;});
						// カード演出を追加
						StepCount += 0;
						UtilBattle.LoadPvPEnemyCardSkillEffect(this, CurrentWave.CardMasterData.MGBAJCPJNDD, PvPEnemyIndex, this.m_PvPEnemyCardSkillEffList, this.m_EnemyResKeyList, () => {});
						while(StepCount > 0)
						{
							yield return null;
						}
						// The card stand starts only after the card and both attack effects have
						// finished.
						StepCount += 1;
						UtilBattle.LoadCardStand(this, CurrentWave.CardId, PvPEnemyIndex, this.m_PvPEnemyCardStandSprList, this.m_EnemyThumResKeyList, () => {-- StepCount;});
						while(StepCount > 0)
						{
							yield return null;
						}
					}
					else
					{
						this.m_PvPEnemyCharaObjList[PvPEnemyIndex] = null;
						this.m_PvPEnemyCharaThumSprList[PvPEnemyIndex] = null;
						this.m_PvPEnemyCardStandSprList[PvPEnemyIndex] = null;
						this.m_PvPEnemyCardSprList[PvPEnemyIndex] = null;
						this.m_PvPEnemyAtkEffList[PvPEnemyIndex] = null;
						this.m_PvPEnemyCrtAtkEffList[PvPEnemyIndex] = null;
						this.m_PvPEnemyCardSkillEffList[PvPEnemyIndex] = null;
					}
				}
			}
			else if(this.m_BattleType == BattleType.RaidBattle)
			{
				// Raid enemies come from a different per-background source than NORMAL battles.
				var EnemyDataList = this.m_battleData.EFBBIPJBHPD[BgIndex].IDILCJFICPE;
				var EnemySprites = new Sprite[EnemyDataList.Count];
				var EnemyThumbSprites = new Sprite[EnemyDataList.Count];
				var EnemyAttackEffects = new GameObject[EnemyDataList.Count];

				// ボスのみ
				for (var k = 1; k < EnemyDataList.Count; k++)
				{
					// The loop starts at index 1, so slot 0 of all three arrays is never loaded
					// and stays null in the appended entries.
					if(EnemyDataList[k] != null)
					{
						// ボス読込
						StepCount += 1;
						UtilBattle.LoadRaidBossChara(this, EnemyDataList[k].RaidBossImage, k, EnemySprites, this.m_EnemyResKeyList, () => {-- StepCount;});
						// ボスサムネイル読込
						StepCount += 1;
						UtilBattle.LoadRaidBossThum(this, EnemyDataList[k].RaidBossImage, k, EnemyThumbSprites, this.m_EnemyThumResKeyList, () => {-- StepCount;});
						// ボス攻撃エフェクト読込
						StepCount += 1;
						UtilBattle.LoadAttackEffect(this, BattleConfig.UnitKind.Enemy, 0x00000062, false, k, EnemyAttackEffects, this.m_EnemyResKeyList, () => {-- StepCount;});
					}
					else
					{
						EnemySprites[k] = null;
						EnemyThumbSprites[k] = null;
					}
					while(StepCount > 0)
					{
						yield return null;
					}
				}
				this.m_EnemySprList.Add(EnemySprites);
				this.m_EnemyThumSprList.Add(EnemyThumbSprites);
				this.m_EnemyAtkEffList.Add(EnemyAttackEffects);
			}
		}
		// A final wait for any counted callback still outstanding, such as the last player load
		// the earlier StepCount > 1 wait could leave pending.
		while(StepCount > 0)
		{
			yield return null;
		}
		// Clearing the stored coroutine before the mode change marks loading as finished for code
		// that checks this field.
		this.m_Coroutine = null;
		this.ChangeBattleMode(BattleState.CreateResourceFirst);
		yield break;
	}
}
