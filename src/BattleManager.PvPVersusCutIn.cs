/*
 * Runs a coroutine that plays the PvP versus cut-in between the first player and enemy characters,
 * then slides the battle UI in and moves it out again. Each wait is tracked by a captured counter
 * or flags that callbacks update, and the loops yield a frame per pass until the callbacks report
 * completion. When WaitSkipCheck is true, the cut-in and the frame waits are skipped.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
    public global::System.Collections.IEnumerator PlayPvPVersusCutIn()
    {
        int waitCount;
        waitCount = 0;
        if (!WaitSkipCheck())
        {
            waitCount++;
            Hashtable cutInParams;
            cutInParams = new Hashtable();
            cutInParams.Add("chara", m_CharaObjList[0]);
            cutInParams.Add("chara_form", 0);
            cutInParams.Add("chara_face", 0);
            cutInParams.Add("vsChara", m_PvPEnemyCharaObjList[0]);
            cutInParams.Add("vsChara_form", 0);
            cutInParams.Add("vsChara_face", 0);
            SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.PvPVS, cutInParams, delegate()
            {
                waitCount--;
            });
            // Polls once per frame until the cut-in callback brings the counter back to zero.
            do
            {
                yield return null;
            }
            while (waitCount > 0);
        }
        this.m_BattleUIMgr.InitMove();
        waitCount++;
        global::System.Action slideInDone;
        slideInDone = delegate()
        {
            waitCount--;
        };
        // Together with the earlier increment, this makes the counter 2, one for each slide-in
        // that calls slideInDone.
        waitCount++;
        this.m_BattleUIMgr.InitMove();
        this.m_BattleUIMgr.FadeInEnemy(delegate()
        {
        }, m_IsSkip, 0f);
        // The slide-in calls are repeated on every pass. When skipping, the loop spins within the
        // same frame until both callbacks have fired.
        do
        {
            this.m_BattleUIMgr.SlideInPlayer(slideInDone, m_IsSkip);
            this.m_BattleUIMgr.SlideInEnemy(slideInDone, m_IsSkip);
            if (!WaitSkipCheck())
            {
                yield return null;
            }
        }
        while (waitCount > 0);
        if (!WaitSkipCheck())
        {
            yield return UtilBattle.CreateWaitForSeconds(0.3f);
        }
        bool playerUiDone;
        playerUiDone = false;
        bool enemyUiDone;
        enemyUiDone = false;
        this.m_BattleUIMgr.InitMove();
        // Each flag is set only by its own move-out callback, so the loop ends once both the
        // player UI and the enemy UI have finished.
        while (!playerUiDone || !enemyUiDone)
        {
            this.m_BattleUIMgr.MoveOutPlayerUI(delegate()
            {
                playerUiDone = true;
            }, m_IsSkip);
            this.m_BattleUIMgr.MoveOutEnemyUI(delegate()
            {
                enemyUiDone = true;
            }, m_IsSkip);
            if (!WaitSkipCheck())
            {
                yield return null;
            }
        }
        SoundManager.PlaySE(18u, false);
    }
}
