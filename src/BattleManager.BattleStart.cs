/*
 * Coroutine that plays the opening sequence of a battle's first wave and then calls onComplete. It
 * waits for a screen-manager transition and a fixed two-second pause. It then plays unit skill
 * direction for the ally side and, in PvP, the enemy side, each only when its skill list is
 * non-empty. Last, it slides in the player UI for Practice and StageBattle, or hides the menu and
 * locks the back key for other battle types.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class BattleManager : SingletonMonoBehaviour<BattleManager>
{
    private IEnumerator BattleStart2(Action onComplete)
    {
        // Counts pending animations: raised before each async call, lowered by that call's
        // callback, and polled once per frame until it returns to zero.
        int step = 0;

        // Only wave index 0 plays the intro; later waves go straight to onComplete.
        bool isFirstWaveStart = (m_NowWaveNum == 0);

        if (isFirstWaveStart)
        {
            // 데이터 확인
            BattleSetupData battleWaveData = m_battleData.CPBIPJDBFPB()[0];

            // 웨이브 시작 기믹
            {
                ScreenManager.EACMHFJMLGK(false);
                bool InitializingFunction = true;

                // When this check is true, the flag stays set until the callback clears it;
                // otherwise it is cleared at once so the wait loop is skipped.
                if (ScreenManager.IJDHDLGOGDE())
                {
                    ScreenManager.LGLHMDAMHPJ(() => InitializingFunction = false);
                }
                else
                {
                    InitializingFunction = false;
                }
                while (InitializingFunction)
                {
                    yield return null;
                }
                yield return UtilBattle.CreateWaitForSeconds(2f);
            }

            // 몬스터 첫 등장
            {
                // 몬스터 대기모션
                if (battleWaveData.GetUnitSkillsAlt().Count > 0)
                {
                    var defaultCutinSkillId = battleWaveData.GetUnitSkillsFifth();

                    step++;
                    DirectingUnitSkill(m_battleData.BLMNGGIEDBO(), defaultCutinSkillId, m_CharaCardSprList, () => step--);
                    while (step > 0)
                    {
                        yield return null;
                    }
                }

                // 몬스터 대기모션 (PvP 모드)
                if (battleWaveData.GetEnemyUnitSkillsThird().Count > 0)
                {
                    var skillUniqueId = battleWaveData.GetEnemyCardsAlt();
                    var defaultCutinSkillId = battleWaveData.GetEnemyUnitSkills();

                    step++;
                    DirectingUnitSkill(skillUniqueId, defaultCutinSkillId, m_PvPEnemyCardSprList, () => step--);
                    while (step > 0)
                    {
                        yield return null;
                    }
                }

                // 아군 등장
                if ((m_BattleType == BattleType.Practice) || (m_BattleType == BattleType.StageBattle))
                {
                    m_BattleUIMgr.InitMove();

                    step++;
                    m_BattleUIMgr.SlideInPlayer(() => step--, m_IsSkip);
                    // When the skip check is true, the coroutine does not wait for the slide-in
                    // callback.
                    if (!WaitSkipCheck())
                    {
                        while (step > 0)
                        {
                            yield return null;
                        }
                    }
                }
                else
                {
                    m_BattleMenu.ChangeActive(false);
                    InputManager.BackKeyEventLock(true);
                }
            }
        }

        // Reached on every path, including waves after the first.
        onComplete();
    }
}
