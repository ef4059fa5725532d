/*
 * Holds one battle wave's setup read from a raw data object through the DataReader base: wave,
 * lots, music and background ids, the battle log, player and enemy cards and unit skills, enemies
 * and rewards. LoadRawValue fills the properties from keyed entries, setting defaults first for
 * the scalar ids and the two skill lists. The read-only aliases further down hold no storage of
 * their own; they return the main properties, so a write through a main property changes what each
 * of its aliases returns.
 */
using System.Collections.Generic;

public class BattleSetupData : DataReader
{
    private uint waveNo;
    private uint lotsId;
    private uint bgmId;
    private uint backgroundId;
    private List<BattleActionData> battleDetails;
    private List<CardStatusResponse> userCards;
    private List<PlayerDataResponse> unitSkills;
    private List<CharaData> m_Enemies;
    private List<RewardPresentEntry> rewards;
    private List<CardStatusResponse> enemyCards;
    private List<PlayerDataResponse> enemyUnitSkills;

    public uint WaveNo
    {
        get
        {
            return this.waveNo;
        }
        set
        {
            this.waveNo = value;
        }
    }
    public List<BattleActionData> BattleDetails
    {
        get
        {
            return this.battleDetails;
        }
        set
        {
            this.battleDetails = value;
        }
    }
    public List<CardStatusResponse> UserCards
    {
        get
        {
            return this.userCards;
        }
        set
        {
            this.userCards = value;
        }
    }
    public List<CharaData> Enemies
    {
        get
        {
            return this.m_Enemies;
        }
        set
        {
            this.m_Enemies = value;
        }
    }
    public uint BgmId
    {
        get
        {
            return this.bgmId;
        }
        set
        {
            this.bgmId = value;
        }
    }
    public uint LotsId
    {
        get
        {
            return this.lotsId;
        }
        set
        {
            this.lotsId = value;
        }
    }

    // The names BattleManager reads the wave under (one storage each)
    public List<BattleActionData> wave_logs { get { return BattleDetails; } }
    public List<BattleActionData> BattleLogs { get { return BattleDetails; } }
    public uint wave_lots_id { get { return LotsId; } }
    public uint WaveType { get { return LotsId; } }
    public uint wave_num { get { return WaveNo; } }
    public uint WaveId { get { return WaveNo; } }
    public uint bgm_name { get { return BgmId; } }
    public uint BgmName { get { return BgmId; } }
    public List<CardStatusResponse> cards { get { return UserCards; } }
    public List<CardStatusResponse> enemy_cards { get { return EnemyCards; } }
    public List<PlayerDataResponse> unit_skill { get { return UnitSkills; } }
    public List<CharaData> enemies { get { return Enemies; } }
    public uint NJPBFNAFHBI { get { return BackgroundId; } }
    /// <summary>
    /// FDDKMAOIKKC and NextMoveType also return LotsId, so along with wave_lots_id and WaveType,
    /// four aliases report the same value.
    /// </summary>
    public uint FDDKMAOIKKC { get { return LotsId; } }
    public uint NextMoveType { get { return LotsId; } }
    public List<RewardPresentEntry> EndRewardItemList { get { return Rewards; } }
    public List<CharaData> IDILCJFICPE { get { return Enemies; } }
    public List<CardStatusResponse> OMOHCIMANIH { get { return EnemyCards; } }
    /// <summary>
    /// LoadRawValue never touches this field, so it keeps whatever a caller assigned, across
    /// reloads too.
    /// </summary>
    public string boss_message;
    // 最終ウェーブの印 (set on the last wave when it carries its battle log)
    public bool NestedBattleDetails { get; private set; }
    /// <summary>
    /// This is the only way the flag changes; LoadRawValue leaves it alone, so a value set here
    /// survives a later load.
    /// </summary>
    public void SetNestedBattleDetails(bool nested) { NestedBattleDetails = nested; }

    public BattleSetupData(object rawValue) : base(rawValue)
    {
    }

    public List<PlayerDataResponse> UnitSkills
    {
        get
        {
            return this.unitSkills;
        }
        set
        {
            this.unitSkills = value;
        }
    }
    public List<CardStatusResponse> EnemyCards
    {
        get
        {
            return this.enemyCards;
        }
        set
        {
            this.enemyCards = value;
        }
    }
    public List<RewardPresentEntry> Rewards
    {
        get
        {
            return this.rewards;
        }
        set
        {
            this.rewards = value;
        }
    }
    public uint BackgroundId
    {
        get
        {
            return this.backgroundId;
        }
        set
        {
            this.backgroundId = value;
        }
    }

    /// <summary>
    /// Leaves every field at its type default (ids 0, lists null), unlike LoadRawValue, which
    /// defaults LotsId and BackgroundId to 1.
    /// </summary>
    public BattleSetupData()
    {
    }

    /// <summary>
    /// Lets the base class take the raw value first, since the HasDataKey and GetValue calls below
    /// read from it.
    /// </summary>
    public override void LoadRawValue(object rawValue)
    {
        base.LoadRawValue(rawValue);
        // Each scalar is reset before its key check, so a key missing in this load never leaves a
        // value from an earlier load.
        WaveNo = 0;
        if (HasDataKey("waveNo"))
        {
            WaveNo = GetValue<uint>("waveNo");
        }
        // The lots id defaults to 1 rather than 0; a record without "lotsID" reports 1 through
        // LotsId and all four of its aliases.
        LotsId = 1;
        if (HasDataKey("lotsID"))
        {
            LotsId = GetValue<uint>("lotsID");
        }
        BgmId = 0;
        if (HasDataKey("bgm"))
        {
            BgmId = GetValue<uint>("bgm");
        }
        BackgroundId = 1;
        if (HasDataKey("background"))
        {
            BackgroundId = GetValue<uint>("background");
        }
        // These two lists are read without a key check, passing null as the second argument.
        BattleDetails = GetObjectList<BattleActionData>("battleDetail", null);
        UserCards = GetObjectList<CardStatusResponse>("userCardDataList", null);
        // Starts as an empty list, so a record without "unitSkillDataList" yields an empty list
        // rather than null.
        UnitSkills = new List<PlayerDataResponse>();
        if (HasDataKey("unitSkillDataList"))
        {
            UnitSkills = GetObjectList<PlayerDataResponse>("unitSkillDataList", null);
        }
        // Enemies, Rewards and EnemyCards are not reset first: when a key is absent, the list from
        // an earlier load stays, or null on a fresh instance.
        if (HasDataKey("enemyDataList"))
        {
            Enemies = GetObjectList<CharaData>("enemyDataList", null);
        }
        if (HasDataKey("rewardDataList"))
        {
            Rewards = GetObjectList<RewardPresentEntry>("rewardDataList", null);
        }
        if (HasDataKey("enemyCardDataList"))
        {
            EnemyCards = GetObjectList<CardStatusResponse>("enemyCardDataList", null);
        }
        // Same empty-list default as UnitSkills, so EnemyUnitSkills is never left null after a
        // load.
        EnemyUnitSkills = new List<PlayerDataResponse>();
        if (HasDataKey("enemyUnitSkillDataList"))
        {
            EnemyUnitSkills = GetObjectList<PlayerDataResponse>("enemyUnitSkillDataList", null);
        }
    }

    public List<PlayerDataResponse> EnemyUnitSkills
    {
        get
        {
            return this.enemyUnitSkills;
        }
        set
        {
            this.enemyUnitSkills = value;
        }
    }
}
