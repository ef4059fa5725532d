/*
 * Runs the player's own character during battle on top of BattleChara. Init binds the card data
 * and the StoryChara object, then either shows the character with its HP and effects or hides it
 * when there is no card. Attack, heal-request and skill presentations are passed to
 * BattleCutInManager as string-keyed Hashtables. The attack coroutine counts the cut-in and damage
 * animations that are still running and calls endCallback only after all of them have reported
 * back.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 戦闘中の自分自身の実体クラス
/// </summary>
public class BattlePlayer : BattleChara {
    /// <summary>
    /// The scene character. Init scales it, it goes into the "chara" key for cut-ins, and
    /// GetStoryChara returns it.
    /// </summary>
    private StoryChara m_Chara;
    /// <summary>
    /// A null value means there is no card in this slot, and Init then hides the character. Most
    /// other members read it without a null check, so they expect Init to have been given non-null
    /// data.
    /// </summary>
    private CardStatusResponse m_CardData;

    /// <summary>
    /// Read from UnitMasterData.ILFALCEBGMA. The same value goes to cut-ins as "charaID" and picks
    /// the voice for PlayVoice.
    /// </summary>
    public uint CharaId {
        get {
            return this.m_CardData.UnitMasterData.ILFALCEBGMA;
        }
    }

    /// <summary>
    /// With card data, it scales charaObj to 0.75 in x and y, hands HP, max HP and effects to the
    /// base, shows the character and sets its element icon. Without card data, the base gets false,
    /// zero HP and no effects, and charaObj is never touched.
    /// </summary>
    public void Init(CardStatusResponse chara_data, StoryChara charaObj, Sprite charaSpr, Sprite charaThumSpr, GameObject atkEff, GameObject crtAtkEff, GameObject cardskillEff, Sprite cardStandSpr) {
        this.m_CardData = chara_data;
        this.m_Chara = charaObj;
        if (this.m_CardData != null) {
            this.m_Chara.transform.localScale = new Vector3(0.75f, 0.75f, 1f);
            base.Init(true, this.m_CardData.Hp, this.m_CardData.MaxHp, charaSpr, charaThumSpr, atkEff, crtAtkEff, cardStandSpr, cardskillEff);
            this.Show();
            this.SetElementIcon(chara_data.CardMasterData.ElementId);
        }
        else {
            base.Init(false, 0L, 0L, charaSpr, charaThumSpr, null, null, null, null);
            this.Hide();
        }
    }

    public override void DirectingAttack(List<BattleChara> targets, List<long>[] damageList, uint[] target_states, uint criticalType, Action endCallback = null) {
        // The coroutine handle is kept in the m_DirectingCorou field shared with the base class.
        this.m_DirectingCorou = base.StartCoroutine(this._DirectingAttack(targets, damageList, target_states, criticalType, endCallback));
    }

    private IEnumerator _DirectingAttack(List<BattleChara> targets, List<long>[] damageList, uint[] target_states, uint criticalType, Action endCallback) {
        // Raised before each cut-in or damage animation starts and lowered in its callback. The
        // wait loop at the end runs until it is back to zero.
        int pendingCount = 0;
        Hashtable hashtable = new Hashtable();
        hashtable.Add("chara", this.m_Chara);
        int lvl = 0;
        int face = 0;
        // SetATkStandData ignores the name and always gives form 0 and face 1.
        this.SetATkStandData(this.m_Chara.Chara_Name(), ref lvl, ref face);
        hashtable.Add("chara_form", lvl);
        hashtable.Add("chara_face", face);
        // criticalType 1 uses the critical effect, and GetAtkSeNo picks its sound on the same
        // flag.
        if (criticalType == 1u) {
            hashtable.Add("atkEff", this.GetCrtAttackEffect());
        }
        else {
            hashtable.Add("atkEff", this.GetAttackEffect());
        }
        hashtable.Add("criticalType", criticalType);
        hashtable.Add("charaID", this.m_CardData.UnitMasterData.ILFALCEBGMA);
        hashtable.Add("atkSeNo", this.GetAtkSeNo(criticalType));
        pendingCount++;
        SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.PlayerAttack, hashtable, delegate {
            pendingCount--;
        });
        // On a normal hit, after 0.5s each non-null target takes damageList[i][0] once. damageList
        // and target_states are indexed in step with targets. Other criticalType values besides 0
        // and 1 play only the cut-in.
        if (criticalType == 0u) {
            yield return UtilBattle.CreateWaitForSeconds(0.5f);
            for (int i = 0; i < targets.Count; i++) {
                if (targets[i] != null) {
                    pendingCount++;
                    targets[i].DirectingDamage(damageList[i][0], target_states[i], true, delegate {
                        pendingCount--;
                    });
                }
            }
        }
        else if (criticalType == 1u) {
            // クリティカル演出始め
            yield return UtilBattle.CreateWaitForSeconds(0.5f);
            // A critical hit lands twice, each time with half the damage by integer division, so
            // 100 shows as 50 then 50. Between the two hits there is a 0.1s wait, a 0.5 screen
            // shake and another 0.1s wait.
            for (int i = 0; i < targets.Count; i++) {
                if (targets[i] != null) {
                    pendingCount++;
                    targets[i].DirectingDamage(damageList[i][0] / 2L, target_states[i], true, delegate {
                        pendingCount--;
                    });
                }
            }
            yield return UtilBattle.CreateWaitForSeconds(0.1f);
            SingletonMonoBehaviour<BattleManager>.Instance.RootActionObj.shakeForDamage(0.5f);
            yield return UtilBattle.CreateWaitForSeconds(0.1f);
            for (int i = 0; i < targets.Count; i++) {
                if (targets[i] != null) {
                    pendingCount++;
                    targets[i].DirectingDamage(damageList[i][0] / 2L, target_states[i], true, delegate {
                        pendingCount--;
                    });
                }
            }
        }
        // When the battle log's DPOJBPNBECG is true, the LastAttack voice plays and
        // FlickSettings.FIDOBAMOFHG is set to 0.3.
        if (SingletonMonoBehaviour<BattleManager>.Instance.GetBattleLog.DPOJBPNBECG) {
            UtilBattle.PlayVoice(BattleConfig.VoiceCue.LastAttack, this.CharaId, null);
            FlickSettings.FIDOBAMOFHG = 0.3f;
        }
        // The do-while always yields at least one frame, even if every callback has already run,
        // before endCallback is called.
        do {
            yield return null;
        } while (0 < pendingCount);
        if (endCallback != null) {
            endCallback();
        }
    }

    /// <summary>
    /// The damage voice plays first, then the base class does the damage display and calls
    /// endCallback.
    /// </summary>
    public override void DirectingDamage(long damage, uint target_state, bool iconShakeFlag, Action endCallback) {
        UtilBattle.PlayVoice(BattleConfig.VoiceCue.Damage, this.CharaId, null);
        base.DirectingDamage(damage, target_state, iconShakeFlag, endCallback);
    }

    /// <summary>
    /// endCallback goes to the Heal cut-in, not to this coroutine. The coroutine only turns the
    /// glass effect on, waits 0.5s, starts the cut-in, and turns the effect off 1.5s later.
    /// </summary>
    protected override IEnumerator _DirectingRequestHeal(Hashtable requestHash, Action<Hashtable, Action> APIHeal, Action rejectHealCallback, Action endCallback) {
        this.m_HealGlassEff.SetActive(true);
        yield return UtilBattle.CreateWaitForSeconds(0.5f);
        Hashtable hashtable = new Hashtable();
        hashtable.Add("chara", this.m_Chara);
        hashtable.Add("battle_chara", this);
        hashtable.Add("charaName", this.m_CardData.UnitMasterData.BFPKIFBLPGK);
        hashtable.Add("requestHash", requestHash);
        hashtable.Add("APIHeal", APIHeal);
        hashtable.Add("rejectHealCallback", rejectHealCallback);
        hashtable.Add("charaID", this.m_CardData.UnitMasterData.ILFALCEBGMA);
        SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.Heal, hashtable, endCallback);
        yield return UtilBattle.CreateWaitForSeconds(1.5f);
        this.m_HealGlassEff.SetActive(false);
    }

    /// <summary>
    /// No damage is applied here. Targets, damage lists and states all go into the PlayerSkill
    /// cut-in, which also gets endCallback.
    /// </summary>
    public override void DirectingSkill(List<BattleChara> targets, uint skillId, BattleConfig.BattleSkillType skillType, List<long>[] damageList, uint[] target_states, Action endCallback = null) {
        Hashtable hashtable = new Hashtable();
        hashtable.Add("cardstand", this.m_CardStandSpr);
        hashtable.Add("charaIcon", this);
        hashtable.Add("targets", targets);
        hashtable.Add("skillType", skillType);
        hashtable.Add("skillName", this.m_CardData.CardMasterData.SkillName);
        hashtable.Add("damageList", damageList);
        hashtable.Add("target_states", target_states);
        hashtable.Add("skillEff", this.m_CardSkillEff);
        hashtable.Add("charaID", this.m_CardData.UnitMasterData.ILFALCEBGMA);
        SingletonMonoBehaviour<BattleCutInManager>.Instance.StartCutIn(BattleCutInManager.CutInType.PlayerSkill, hashtable, endCallback);
    }

    public override void StopDirecting() {
        // The heal glass effect is also turned off, because a heal coroutine stopped midway would
        // leave it on.
        base.StopDirecting();
        if (this.m_HealGlassEff != null) {
            this.m_HealGlassEff.SetActive(false);
        }
    }

    public StoryChara GetStoryChara() {
        return this.m_Chara;
    }

    /// <summary>
    /// These constants match what SetATkStandData gives: form 0 and face 1.
    /// </summary>
    public int GetForm() {
        return 0;
    }

    public int GetFace() {
        return 1;
    }

    public CharaMaster GetMstChara() {
        return this.m_CardData.UnitMasterData;
    }

    public Vector2 GetCharaEyePos() {
        // Built from two UnitMasterData fields cast to float.
        return new Vector2((float)this.m_CardData.UnitMasterData.NDDNEODJGAN, (float)this.m_CardData.UnitMasterData.KOEHJLDOEDA);
    }

    public void SetATkStandData(string name, ref int form, ref int face) {
        form = 0;
        face = 1;
    }

    /// <summary>
    /// Maps the card's attack style to a sound number, with separate tables for critical and normal
    /// hits. For example, Claw01 gives 38 normally and 45 on a critical. Any style not listed
    /// returns 0.
    /// </summary>
    public uint GetAtkSeNo(uint criticalType) {
        uint num = 0u;
        if (criticalType == 1u) {
            CardMaster.AttackStyle attackType = this.m_CardData.CardMasterData.AttackType;
            switch (attackType) {
                case CardMaster.AttackStyle.Slash01:
                    num = 40u;
                    break;
                case CardMaster.AttackStyle.Slash02:
                    num = 41u;
                    break;
                case CardMaster.AttackStyle.Slash03:
                    num = 42u;
                    break;
                case CardMaster.AttackStyle.Claw01:
                    num = 45u;
                    break;
                case CardMaster.AttackStyle.Strike01:
                    num = 46u;
                    break;
                default:
                    break;
            }
        }
        else {
            CardMaster.AttackStyle attackType = this.m_CardData.CardMasterData.AttackType;
            switch (attackType) {
                case CardMaster.AttackStyle.Slash01:
                    num = 33u;
                    break;
                case CardMaster.AttackStyle.Slash02:
                    num = 34u;
                    break;
                case CardMaster.AttackStyle.Slash03:
                    num = 35u;
                    break;
                case CardMaster.AttackStyle.Claw01:
                    num = 38u;
                    break;
                case CardMaster.AttackStyle.Strike01:
                    num = 39u;
                    break;
                default:
                    break;
            }
        }
        return num;
    }
}
