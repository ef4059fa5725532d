/*
 * Coroutine that loads the sprites, character objects and effects a battle needs before it starts,
 * then moves the battle into its next mode. It allocates the per-slot arrays, loads each player
 * character's resources in staged batches, and then, for each entry of EFBBIPJBHPD, loads a
 * background plus enemy, PvP opponent or raid boss resources depending on m_BattleType. Each
 * loader call is paired with a shared StepCount counter that is raised before the call and lowered
 * in its callback, and the coroutine yields frame by frame until the counter is back to zero
 * before starting the next batch. After a last wait it clears m_Coroutine and calls
 * ChangeBattleMode with CreateResourceFirst.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{

  public IEnumerator CreateResourceAsync()
  {
    // Counts loads still in flight; every callback lambda captures this one local, so a wait loop
    // ends only when all callbacks of its batch have fired, and a loader that never calls back
    // keeps the coroutine waiting forever.
    int StepCount = 0;
    // Slot arrays are sized by s_READONLY_CHARA_MAX and indexed by list position, so the player
    // list and the PvP opponent list must not be longer than that or the stores throw
    // IndexOutOfRangeException.
    this.m_CharaObjList = new StoryChara[BattleConfig.s_READONLY_CHARA_MAX];
    this.m_CharaThumSprList = new Sprite[BattleConfig.s_READONLY_CHARA_MAX];
    this.m_CharaCardSprList = new Sprite[BattleConfig.s_READONLY_CHARA_MAX];
    this.m_CardStandSprList = new Sprite[BattleConfig.s_READONLY_CHARA_MAX];
    this.m_CharaAtkEffList = new GameObject[BattleConfig.s_READONLY_CHARA_MAX];
    this.m_CharaCrtAtkEffList = new GameObject[BattleConfig.s_READONLY_CHARA_MAX];
    this.m_CharaCardSkillEffList = new GameObject[BattleConfig.s_READONLY_CHARA_MAX];
    // These lists gain one array per wave in NormalBattle and CoopBattle; the PvP branch adds
    // nothing to them.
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
    // One background sprite per entry of EFBBIPJBHPD, filled by index in the background loop
    // below.
    this.m_BgSprList = new Sprite[this.m_battleData.EFBBIPJBHPD.Count];

    // キャラ系のリソースを読み込み
    for (int CharaIndex = 0; CharaIndex < this.m_battleData.MFMKHNGIGBL.Count; CharaIndex++)
    {
      CardStatusResponse CharaData = this.m_battleData.MFMKHNGIGBL[CharaIndex];
      // A null entry is an empty slot: it is skipped without touching StepCount, and its index
      // stays null so later slots keep their positions.
      if (CharaData == null)
      {
        this.m_CharaObjList[CharaIndex] = null;
        this.m_CharaThumSprList[CharaIndex] = null;
        this.m_CharaCardSprList[CharaIndex] = null;
        this.m_CharaCardSkillEffList[CharaIndex] = null;
        this.m_CardStandSprList[CharaIndex] = null;

        continue;
      }

      StepCount++;

      // The story character is loaded alone and waited for before the thumbnail and card loads
      // begin.
      this.LoadStoryChara(CharaData.UnitMasterData.ILFALCEBGMA, CharaData.UnitMasterData.BFPKIFBLPGK, CharaIndex, this.m_CharaObjList, () =>
      {
        StepCount--;
      });

      // Yielding once before the check gives loaders a frame; if a callback already ran
      // synchronously, StepCount is 0 and the loop is skipped.
      yield return null;

      while (StepCount > 0)
      {
        yield return null;
      }

      StepCount++;

      // Thumbnail and card loads run together: StepCount goes to 2 and the wait below ends only
      // after both callbacks.
      UtilBattle.LoadCharaThum(this, CharaData.CardId, CharaIndex, this.m_CharaThumSprList, this.m_CharaResKeyList, () =>
      {
        StepCount--;
      });

      StepCount++;

      UtilBattle.LoadCharaCard(this, CharaData.CardId, CharaIndex, this.m_CharaCardSprList, this.m_CharaCardResKeyList, () =>
      {
        StepCount--;
      });

      yield return null;

      while (StepCount > 0)
      {
        yield return null;
      }

      StepCount++;

      // The card stand shares m_CharaCardResKeyList with the card image but runs in its own batch.
      UtilBattle.LoadCardStand(this, CharaData.CardId, CharaIndex, this.m_CardStandSprList, this.m_CharaCardResKeyList, () =>
      {
        StepCount--;
      });

      yield return null;

      while (StepCount > 0)
      {
        yield return null;
      }

      // キャラのカード固有エフェクトを読み込み
      StepCount++;

      // The same effect id is loaded twice, with false for the normal attack effect and true for
      // the critical one, into separate arrays.
      UtilBattle.LoadAttackEffect(this, BattleConfig.UnitKind.Player, CharaData.CardMasterData.CAPJHPGGPKE, false, CharaIndex, this.m_CharaAtkEffList, this.m_CharaCardResKeyList, () =>
      {
        StepCount--;
      });

      StepCount++;

      UtilBattle.LoadAttackEffect(this, BattleConfig.UnitKind.Player, CharaData.CardMasterData.CAPJHPGGPKE, true, CharaIndex, this.m_CharaCrtAtkEffList, this.m_CharaCardResKeyList, () =>
      {
        StepCount--;
      });

      StepCount++;

      // Three effect loads are in flight at once here, so this batch waits for StepCount to drop
      // from 3 to 0.
      UtilBattle.LoadCardSkillEffect(this, CharaData.CardMasterData.MGBAJCPJNDD, CharaIndex, this.m_CharaCardSkillEffList, this.m_CharaResKeyList, () =>
      {
        StepCount--;
      });

      yield return null;

      while (StepCount > 0)
      {
        yield return null;
      }
    }

    // 背景系のリソースを読み込み
    for (int BgIndex = 0; BgIndex < this.m_battleData.EFBBIPJBHPD.Count; BgIndex++)
    {
      // Each wave's background is loaded and waited for before that wave's enemy resources, using
      // BgIndex as the slot.
      StepCount++;

      UtilBattle.LoadBG(this, this.m_battleData.EFBBIPJBHPD[BgIndex].NJPBFNAFHBI, BgIndex, this.m_BgSprList, this.m_ResKeyList, () =>
      {
        StepCount--;
      });

      yield return null;

      while (StepCount > 0)
      {
        yield return null;
      }

      // Only one branch runs per wave; any other battle type loads just the background.
      if (this.m_BattleType == BattleManager.BattleType.NormalBattle)
      {
        // 敵系リソースを読み込み
        List<CharaData> EnemyDataList = this.m_battleData.EFBBIPJBHPD[BgIndex].IDILCJFICPE;
        // Fresh arrays per wave, sized to that wave's enemy list and added to the lists once the
        // loop finishes.
        Sprite[] EnemySprites = new Sprite[EnemyDataList.Count];
        Sprite[] EnemyThumbSprites = new Sprite[EnemyDataList.Count];
        GameObject[] EnemyAttackEffects = new GameObject[EnemyDataList.Count];
        for (int Cursor = 0; Cursor < EnemyDataList.Count; Cursor++)
        {
          if (EnemyDataList[Cursor] != null)
          {
            StepCount++;

            UtilBattle.LoadEnemyChara(this, EnemyDataList[Cursor].EnemyImage, Cursor, EnemySprites, this.m_EnemyResKeyList, () =>
            {
              StepCount--;
            });

            StepCount++;

            UtilBattle.LoadEnemyCharaThum(this, EnemyDataList[Cursor].EnemyImage, Cursor, EnemyThumbSprites, this.m_EnemyThumResKeyList, () => {
              StepCount--;
            });

            StepCount++;

            // Every enemy gets the constant effect id 21 rather than a value from its own data.
            UtilBattle.LoadAttackEffect(this, BattleConfig.UnitKind.Enemy, 21, false, Cursor, EnemyAttackEffects, this.m_EnemyResKeyList, () =>
            {
              StepCount--;
            });
          }
          else
          {
            // A null enemy starts no loads, so the wait below passes at once and its attack effect
            // slot stays at the array default of null.
            EnemySprites[Cursor] = null;
            EnemyThumbSprites[Cursor] = null;
          }

          // Enemies are loaded one at a time: the three loads for one enemy must all call back
          // before the next enemy starts.
          yield return null;

          while (StepCount > 0)
          {
            yield return null;
          }
        }

        this.m_EnemySprList.Add(EnemySprites);
        this.m_EnemyThumSprList.Add(EnemyThumbSprites);
        this.m_EnemyAtkEffList.Add(EnemyAttackEffects);
      }
      else if (this.m_BattleType == BattleManager.BattleType.PvPBattle)
      {
        // Always reads wave 0's OMOHCIMANIH, whatever BgIndex is, so each pass of the outer loop
        // loads the same opponent list into the same slots.
        for (int PvPEnemyIndex = 0; PvPEnemyIndex < this.m_battleData.EFBBIPJBHPD[0].OMOHCIMANIH.Count; PvPEnemyIndex++)
        {
          CardStatusResponse CurrentWave = this.m_battleData.EFBBIPJBHPD[0].OMOHCIMANIH[PvPEnemyIndex];
          if (CurrentWave == null)
          {
            // Nulls all seven slots for an empty opponent so the slot stays empty.
            this.m_PvPEnemyCharaObjList[PvPEnemyIndex] = null;
            this.m_PvPEnemyCharaThumSprList[PvPEnemyIndex] = null;
            this.m_PvPEnemyCardStandSprList[PvPEnemyIndex] = null;
            this.m_PvPEnemyCardSprList[PvPEnemyIndex] = null;
            this.m_PvPEnemyAtkEffList[PvPEnemyIndex] = null;
            this.m_PvPEnemyCrtAtkEffList[PvPEnemyIndex] = null;
            this.m_PvPEnemyCardSkillEffList[PvPEnemyIndex] = null;
            continue;
          }

          StepCount++;

          this.LoadStoryChara(CurrentWave.UnitMasterData.ILFALCEBGMA, CurrentWave.UnitMasterData.BFPKIFBLPGK, PvPEnemyIndex, this.m_PvPEnemyCharaObjList, () =>
          {
            StepCount--;
          });

          StepCount++;

          UtilBattle.LoadCharaThum(this, CurrentWave.CardId, PvPEnemyIndex, this.m_PvPEnemyCharaThumSprList, this.m_EnemyThumResKeyList, () =>
          {
            StepCount--;
          });

          StepCount++;

          UtilBattle.LoadCharaCard(this, CurrentWave.CardId, PvPEnemyIndex, this.m_PvPEnemyCardSprList, this.m_EnemyResKeyList, () =>
          {
            StepCount--;
          });

          StepCount++;

          UtilBattle.LoadAttackEffect(this, BattleConfig.UnitKind.PvPEnemy, CurrentWave.CardMasterData.CAPJHPGGPKE, false, PvPEnemyIndex, this.m_PvPEnemyAtkEffList, this.m_EnemyResKeyList, () =>
          {
            StepCount--;
          });

          StepCount++;

          UtilBattle.LoadAttackEffect(this, BattleConfig.UnitKind.PvPEnemy, CurrentWave.CardMasterData.CAPJHPGGPKE, true, PvPEnemyIndex, this.m_PvPEnemyCrtAtkEffList, this.m_EnemyResKeyList, () =>
          {
            StepCount--;
          });

          StepCount++;

          UtilBattle.LoadPvPEnemyCardSkillEffect(this, CurrentWave.CardMasterData.MGBAJCPJNDD, PvPEnemyIndex, this.m_PvPEnemyCardSkillEffList, this.m_EnemyResKeyList, () =>
          {
            StepCount--;
          });

          StepCount++;

          // All seven loads for one opponent are started together and waited for as a single
          // batch.
          UtilBattle.LoadCardStand(this, CurrentWave.CardId, PvPEnemyIndex, this.m_PvPEnemyCardStandSprList, this.m_EnemyThumResKeyList, () =>
          {
            StepCount--;
          });

          yield return null;

          while (StepCount > 0)
          {
            yield return null;
          }
        }
      }
      else if (this.m_BattleType == BattleManager.BattleType.CoopBattle)
      {
        List<CharaData> bossDataList = this.m_battleData.EFBBIPJBHPD[BgIndex].IDILCJFICPE;
        Sprite[] bossSprites = new Sprite[bossDataList.Count];
        Sprite[] bossThumbSprites = new Sprite[bossDataList.Count];
        GameObject[] bossAttackEffects = new GameObject[bossDataList.Count];
        // Unlike the normal branch there is no wait inside this loop, so loads for every boss run
        // together and StepCount can climb to three times the boss count.
        for (int bossIndex = 0; bossIndex < bossDataList.Count; bossIndex++)
        {
          if (bossDataList[bossIndex] != null)
          {
            StepCount++;

            UtilBattle.LoadRaidBossChara(this, bossDataList[bossIndex].RaidBossImage, bossIndex, bossSprites, this.m_EnemyResKeyList, () =>
            {
              StepCount--;
            });

            StepCount++;

            UtilBattle.LoadRaidBossThum(this, bossDataList[bossIndex].RaidBossImage, bossIndex, bossThumbSprites, this.m_EnemyThumResKeyList, () => {
              StepCount--;
            });

            StepCount++;

            UtilBattle.LoadAttackEffect(this, BattleConfig.UnitKind.Enemy, 21, false, bossIndex, bossAttackEffects, this.m_EnemyResKeyList, () =>
            {
              StepCount--;
            });
          }
          else
          {
            bossSprites[bossIndex] = null;
            bossThumbSprites[bossIndex] = null;
          }
        }

        // The arrays are added while their loads may still be in flight; if the loaders fill the
        // passed arrays later, those slots show up through the lists because the same array
        // objects are stored.
        this.m_EnemySprList.Add(bossSprites);
        this.m_EnemyThumSprList.Add(bossThumbSprites);
        this.m_EnemyAtkEffList.Add(bossAttackEffects);
      }
    }

    // The last wait covers loads that no loop waited for, such as the raid boss loads, so no
    // callback is pending when the mode changes.
    yield return null;

    while (StepCount > 0)
    {
      yield return null;
    }

    // m_Coroutine is cleared before the mode change so it no longer refers to this finishing
    // coroutine.
    this.m_Coroutine = null;
    this.ChangeBattleMode(BattleManager.BattleState.CreateResourceFirst);

    yield break;
  }
}
