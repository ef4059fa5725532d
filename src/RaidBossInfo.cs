/*
 * Holds one raid boss record taken from keyed raw data. LoadRawValue calls the base loader, then
 * reads each field by key through GetValue and stores it through private setters, so outside code
 * can only read the values. The public properties and the many Get methods return those same
 * stored fields. The element id is cast to BuildConfig.ColorType to choose a per-color string key,
 * and any id that is not one of the three handled colors gives an empty string.
 */
using System;
using System.Diagnostics;
using UnityEngine;

public class RaidBossInfo : DataReader
{
    /// <summary>
    /// Values start at 1, so a status field still at its default of 0 matches no named member until
    /// LoadRawValue assigns it.
    /// </summary>
    public enum BossStatus
    {
        First = 1,
        Apper = 2,
        Retreat = 3,
        Limit = 4,
        etc = 5
    }
    /// <summary>
    /// Values start at 0, so a type field that has not been loaded reads as Normal.
    /// </summary>
    public enum BossType
    {
        Normal = 0,
        Special = 1,
        etc = 2,
    }

    /// <summary>
    /// Never hides each backing field from debugger variable views, so only the properties appear
    /// there.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private uint eventRaidId;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private uint raidBossId;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private BossStatus status;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string raidBossName;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int level;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string guide;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int hp;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int hpMax;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private uint raidBossImage;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int elementId;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private DateTime limitTime;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private BossType raidBossType;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string raidBonusRate;

    /// <summary>
    /// Every property setter is private, and the only assignments are in LoadRawValue, so a loaded
    /// record is read-only to callers.
    /// </summary>
    public uint EventRaidId
    {
        get { return eventRaidId; }
        private set { eventRaidId = value; }
    }

    /// <summary>
    /// Several Get methods alias one field. GetLevel, GetLevelValue, GetLevelRaw, GetLevelSnapshot,
    /// GetLevelForDisplay, GetLevelInfo and the Level property all return level, so they always
    /// agree.
    /// </summary>
    public uint GetEventRaidId() {
                return eventRaidId;
    }

    public int GetLevel() => level;

    /// <summary>
    /// Passes the raw data to the DataReader constructor and adds no work of its own.
    /// </summary>
    public RaidBossInfo(object data) : base(data)
    {
    }

    /// <summary>
    /// Assigns nothing, so every field keeps its default value, such as 0, null or
    /// default(DateTime), until LoadRawValue runs.
    /// </summary>
    public RaidBossInfo()
    {
    }

    public BossType RaidBossType
    {
        get { return raidBossType; }
        private set { raidBossType = value; }
    }

    public int GetElementId() => elementId;

    public string Guide {
        get { return guide; }
        private set { guide = value; }
    }

    public string GetGuide() => guide;

    public uint GetRaidBossImage()
    {
        return raidBossImage;
    }

    public BossStatus Status
    {
        get { return status; }
        private set { status = value; }
    }

    public string RaidBossName
    {
        get { return raidBossName; }
        private set { raidBossName = value; }
    }

    /// <summary>
    /// Returns the same field as GetRaidBossImage, GetRaidBossImageValue and RaidBossImage.
    /// </summary>
    public uint GetRaidBossImageCode()
    {
        return raidBossImage;
    }

    public int GetHp() => hp;

    public uint RaidBossImage
    {
        get { return raidBossImage; }
        private set { raidBossImage = value; }
    }

    public int ElementId
    {
        get { return elementId; }
        private set { elementId = value; }
    }

    public uint RaidBossId
    {
        get { return raidBossId; }
        private set { raidBossId = value; }
    }

    public string RaidBonusRate
    {
        get { return raidBonusRate; }
        private set { raidBonusRate = value; }
    }

    public DateTime LimitTime
    {
        get { return limitTime; }
        private set { limitTime = value; }
    }

    public int HpMax
    {
        get { return hpMax; }
        private set { hpMax = value; }
    }

    public int Hp
    {
        get { return hp; }
        private set { hp = value; }
    }

    public int Level
    {
        get { return level; }
        private set { level = value; }
    }

    /// <summary>
    /// The switch has no default branch, so an element id that matches none of RED, BLUE or GREEN
    /// leaves key as string.Empty. Callers should check for an empty result.
    /// </summary>
    public string GetElementEventKey()
    {
        var key = string.Empty;
        switch ((BuildConfig.ColorType)GetElementId())
        {
            case BuildConfig.ColorType.RED:
                key = "mstEventStoryID";
                break;
            case BuildConfig.ColorType.BLUE:
                key = "https://appreview-cdn.example";
                break;
            case BuildConfig.ColorType.GREEN:
                key = "quest_mission_title";
                break;
        }
        return key;
    }

    /// <summary>
    /// Follows the same pattern as GetElementEventKey and uses the same cast. Only the three
    /// handled colors give a non-empty key.
    /// </summary>
    public string GetElementMenuKey()
    {
        var key = string.Empty;
        switch ((BuildConfig.ColorType)GetElementId())
        {
            case BuildConfig.ColorType.RED:
                key = "back_menu";
                break;
            case BuildConfig.ColorType.BLUE:
                key = "lock_flg";
                break;
            case BuildConfig.ColorType.GREEN:
                key = "mst_item_id";
                break;
        }
        return key;
    }

    /// <summary>
    /// Follows the same three-color mapping. Any other element id returns string.Empty.
    /// </summary>
    public string GetElementParamKey()
    {
        var key = string.Empty;
        switch ((BuildConfig.ColorType)GetElementId())
        {
            case BuildConfig.ColorType.RED:
                key = "param2_name";
                break;
            case BuildConfig.ColorType.BLUE:
                key = "ribbonText";
                break;
            case BuildConfig.ColorType.GREEN:
                key = "raid_boss_image";
                break;
        }
        return key;
    }

    /// <summary>
    /// Reads the ElementId property, not GetElementId. Both return elementId, so the cast matches
    /// the one in the methods above.
    /// </summary>
    public string GetElementName()
    {
        var key = string.Empty;
        switch ((BuildConfig.ColorType)ElementId)
        {
            case BuildConfig.ColorType.RED:
                key = "red";
                break;
            case BuildConfig.ColorType.BLUE:
                key = "blue";
                break;
            case BuildConfig.ColorType.GREEN:
                key = "green";
                break;
        }
        return key;
    }

    /// <summary>
    /// Maps the color to a popup key. Unmatched ids fall through to string.Empty, as in the other
    /// element methods.
    /// </summary>
    public string GetElementPopupKey()
    {
        var key = string.Empty;
        switch ((BuildConfig.ColorType)ElementId)
        {
            case BuildConfig.ColorType.RED:
                key = "PopupSkinShipBreakAwayList";
                break;
            case BuildConfig.ColorType.BLUE:
                key = "back";
                break;
            case BuildConfig.ColorType.GREEN:
                key = "gachaSetID";
                break;
        }
        return key;
    }

    /// <summary>
    /// These one-line accessors return the stored fields unchanged. The Copy and Value variants
    /// give the same result as the plain getters.
    /// </summary>
    public BossStatus GetStatus() => status;

    public int GetLevelValue() => level;

    public BossType GetRaidBossType() => raidBossType;

    public int GetLevelRaw() => level;

    public int GetLevelSnapshot() => level;

    public int GetLevelForDisplay() => level;

    public int GetHpValue() => hp;

    public int GetLevelInfo() => level;

    public uint GetRaidBossImageValue() => raidBossImage;

    public int GetElementIdValue() => elementId;

    public int GetElementIdCopy() => elementId;

    public BossStatus GetStatusCopy() => status;

    public BossStatus GetStatusValue() => status;

    public DateTime GetLimitTime() => limitTime;

    public uint GetRaidBossIdValue() => raidBossId;

    /// <summary>
    /// Sets every field in one pass, after the base loader has run. Each string is the raw-data key
    /// for one field, so changing a key changes which value its property exposes.
    /// </summary>
    public override void LoadRawValue(object data)
    {
        base.LoadRawValue(data);
        EventRaidId = this.GetValue<uint>("mst_event_raid_id");
        RaidBossId = this.GetValue<uint>("mst_raid_boss_id");
        // Reads status and raid_boss_type by asking GetValue for the enum type. No range check
        // follows here, so a value outside the enum is stored as it is.
        Status = this.GetValue<BossStatus>("status");
        RaidBossName = this.GetValue<string>("raid_boss_name");
        Level = this.GetValue<int>("level");
        Guide = this.GetValue<string>("guide");
        Hp = this.GetValue<int>("hp");
        HpMax = this.GetValue<int>("hp_max");
        RaidBossImage = this.GetValue<uint>("raid_boss_image");
        // limit_time is requested as a DateTime and kept unchanged in limitTime for LimitTime and
        // GetLimitTime.
        LimitTime = this.GetValue<DateTime>("limit_time");
        ElementId = this.GetValue<int>("element_id");
        RaidBossType = this.GetValue<BossType>("raid_boss_type");
        RaidBonusRate = this.GetValue<string>("raid_bonus_rate");
    }
}
