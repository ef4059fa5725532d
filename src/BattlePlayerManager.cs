/*
 * Plays a player-team double-attack cut-in and picks random party members. DirectingDoubleAttack
 * starts a coroutine on the BattleManager and returns the first actor at once. The coroutine
 * builds one cut-in entry per actor and starts the cut-in with HitCallback. It then waits for the
 * cut-in's finish delegate and calls endCallback. HitCallback applies one hit's damage to every
 * target.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BattlePlayerManager : BattleCharaManager
{
    public override BattleChara DirectingDoubleAttack(List<int> actors_ids, List<BattleChara> targets, List<long>[] damageList, uint[] target_states, Action endCallback)
    {
        SingletonMonoBehaviour<BattleManager>.Instance.StartCoroutine(_DirectingDoubleAttack(actors_ids, targets, damageList, target_states, endCallback));
        // The cut-in is still running here, so only endCallback signals that the directing has
        // finished.
        return m_Chara[actors_ids[0]];
    }

    private IEnumerator _DirectingDoubleAttack(List<int> actors_ids, List<BattleChara> targets, List<long>[] damageList, uint[] target_states, Action endCallback)
    {
        List<BattleCutInDoubleAttack.CharaCutInData> charaDataList = new List<BattleCutInDoubleAttack.CharaCutInData>();
        for (int num = 0; num < actors_ids.Count; num++)
        {
            // Each actor slot must hold a BattlePlayer, or the cast throws InvalidCastException.
            BattlePlayer battlePlayer = (BattlePlayer)m_Chara[actors_ids[num]];
            BattleCutInDoubleAttack.CharaCutInData item = new BattleCutInDoubleAttack.CharaCutInData(battlePlayer.GetStoryChara(), battlePlayer.GetForm(), battlePlayer.GetFace(), 0, battlePlayer.GetAtkSeNo(1u), battlePlayer.GetCrtAttackEffect(), battlePlayer.GetCharaEyePos(), battlePlayer.CharaId);
            charaDataList.Add(item);
        }
        int pendingCount = 0;
        BattleCutInManager.CutInTargetsData targetsData = new BattleCutInManager.CutInTargetsData(targets, damageList, target_states);
        // The count is raised before StartCutIn, so a finish delegate that runs during that call
        // still leaves it at zero and lets the wait loop exit.
        pendingCount++;
        SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.DoubleAttack, new Hashtable
        {
            {
                "charaDataList",
                charaDataList
            },
            {
                "HitCallback",
                new Action<BattleCutInManager.CutInTargetsData, int>(HitCallback)
            },
            {
                "targetsData",
                targetsData
            },
            {
                "actorsTeamType",
                BattleConfig.TeamType.Player
            }
        }, delegate
        {
            pendingCount--;
        });
        // The do-while always yields at least one frame before checking the count.
        do
        {
            yield return null;
        }
        while (pendingCount > 0);
        yield return null;
        endCallback();
    }

    private void HitCallback(BattleCutInManager.CutInTargetsData targetsData, int hitNo)
    {
        for (int num = 0; num < targetsData.targets.Count; num++)
        {
            // Null targets are skipped by index, which keeps damageList and targetStates aligned
            // with targets.
            if (!(targetsData.targets[num] == null))
            {
                BattleChara chara = targetsData.targets[num];
                // Each target's damage list needs an entry for every hit number the cut-in
                // reports; for example, hitNo 1 reads the second value.
                long damage = targetsData.damageList[num][hitNo];
                uint attrTolerance = targetsData.targetStates[num];
                Action callback = delegate
                {
                };
                chara.DirectingDamage(damage, attrTolerance, true, callback);
            }
        }
    }

    public override BattlePlayer GetRandomChara()
    {
        List<int> list = new List<int>();
        // With slots 0 and 2 filled, list is [0, 2] and Range(0, 2) picks index 0 or 1.
        for (int i = 0; i < m_Chara.Count; i++)
        {
            if (!m_Chara[i].IsEmpty)
            {
                list.Add(i);
            }
        }
        // An empty list makes Range(0, 0) return 0, so indexing throws; at least one slot must not be
        // marked IsEmpty. The max bound of the int overload is exclusive.
        return (BattlePlayer)m_Chara[list[UnityEngine.Random.Range(0, list.Count)]];
    }
}
