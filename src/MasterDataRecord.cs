/*
 * Builds a read-only record from a raw data object: LoadRawValue pulls each field by key through
 * the DataReader helpers and stores it in a property with a private setter. The many extra
 * properties and methods add no state of their own; each one returns one of the four stored values
 * SupporterId, Banner, Label or EventTime, so callers can read them under different names. Tags
 * and DisplayId have no extra names.
 */
using System.Collections.Generic;

public class MasterDataRecord : DataReader
{
    #region Member
    /// <summary>
    /// Like every stored property here, it is set only inside LoadRawValue and holds its type's
    /// default (0 or null) until a load runs.
    /// </summary>
    public uint SupporterId
    {
        get;
        private set;
    }
    public string Label
    {
        get;
        private set;
    }
    public List<string> Tags
    {
        get;
        private set;
    }
    public string Banner
    {
        get;
        private set;
    }
    public uint DisplayId
    {
        get;
        private set;
    }
    public string EventTime
    {
        get;
        private set;
    }
    #endregion

    #region the same values under the names the union battle menu uses
    // event id (mst_event_supporter_id)
    public uint EventId => SupporterId;
    /// <summary>
    /// Each of these names reads the stored property when it is called, so it reflects the most
    /// recent load and gives 0 before any load.
    /// </summary>
    public uint BaseEventID => SupporterId;
    public uint EventType => SupporterId;
    public uint EventKind => SupporterId;
    public uint ClanBannerId => SupporterId;
    public uint IBJJCCFKPGD => SupporterId;
    public uint GetEventId() => SupporterId;
    public uint GetEventIdValue() => SupporterId;
    public uint GetEventType() => SupporterId;
    public uint GetEventKind() => SupporterId;
    public uint GetEventADVType() => SupporterId;
    public uint GetStoryEventId() => SupporterId;
    public uint GetStoryCardList() => SupporterId;
    public uint IDANDIDAECD() => SupporterId;
    public uint MCGMEPNPPKB() => SupporterId;
    public uint GGFPHFAAIHL() => SupporterId;
    public uint GetCardList() => SupporterId;
    public uint PCPDIFAEJAB() => SupporterId;
    public uint GetEventUserId() => SupporterId;
    public uint GetMenuPrebox() => SupporterId;
    public uint GetAchieveId() => SupporterId;
    public uint GetEffectTime() => SupporterId;
    public uint GetFinishMenuName() => SupporterId;
    public uint GetFinishStoryName() => SupporterId;
    // banner image
    public string BannerPath => Banner;
    /// <summary>
    /// BannerPath and BannerName return the same string, with no path handling.
    /// </summary>
    public string BannerName => Banner;
    public string OBDKDIKBKPB => Banner;
    public string GetBannerPath() => Banner;
    public string GetBannerName() => Banner;
    public string GetBannerPathAlt() => Banner;
    public string GetRaidBossBannerPath() => Banner;
    public string GetMainEventBannerVics() => Banner;
    public string EEBMOAMIACA() => Banner;
    public string FLLOACOPNCL() => Banner;
    public string OMGAHJINAEA() => Banner;
    // key visual (background image)
    public string KeyVisualName => Label;
    public string GetKeyVisualPath() => Label;
    public string GetKeyVisualName() => Label;
    public string GetMainImageVics() => Label;
    public string BJCBKCCHPPO() => Label;
    public string DLKKBCHBMHF() => Label;
    public string DOFCPMHBHMJ() => Label;
    public string GOGJLKHEIHG() => Label;
    public string JIMANLIJCPN() => Label;
    // event period text
    public string PeriodText => EventTime;
    public string EventPeriodType => EventTime;
    public string GetPeriodText() => EventTime;
    public string GetPeriodLabel() => EventTime;
    public string GetEventPeriod() => EventTime;
    public string EJBDJMOINEP() => EventTime;
    public string LJHILGANGKP() => EventTime;
    #endregion

    public MasterDataRecord()
    {
    }

    public MasterDataRecord(object rawValue) : base(rawValue)
    {
    }

    #region CarouselDropMissionConf
    /// <summary>
    /// Overrides the base loader so that the base class processes the raw value first and this
    /// class then reads its own keys.
    /// </summary>
    public override void LoadRawValue(object rawValue)
    {
        base.LoadRawValue(rawValue);
        SupporterId = this.GetValue<uint>("mst_event_supporter_id");
        // Label holds the background image value, which is what every key-visual name below
        // returns.
        Label = this.GetValue<string>("background_image");
        // A fresh list is created on each load, so loading twice replaces the earlier tags instead
        // of adding to them.
        Tags = new List<string>();
        // rule_image is handed to the base class's comma splitter, and the callback appends each
        // piece it receives to Tags in the order it arrives.
        SplitByCommaInvoke("rule_image", (string tag) => { Tags.Add(tag); });
        Banner = this.GetValue<string>("banner_image");
        DisplayId = this.GetValue<uint>("mst_gacha_display_id");
        EventTime = this.GetValue<string>("event_time");
    }
    #endregion
}
