using System.Collections.Generic;

/// <summary>
/// Banner master-data entry; the properties are set only by LoadRawValue.
/// </summary>
public class MasterDataRecord : DataReader
{
    #region Member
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

    public MasterDataRecord()
    {
    }

    public MasterDataRecord(object rawValue) : base(rawValue)
    {
    }

    #region CarouselDropMissionConf
    public override void LoadRawValue(object rawValue)
    {
        // The base loads the raw record first, since every GetValue below reads from it.
        base.LoadRawValue(rawValue);
        SupporterId = this.GetValue<uint>("mst_event_supporter_id");
        Label = this.GetValue<string>("background_image");
        Tags = new List<string>();
        // Tags is rebuilt before the split so a reload replaces the rule images rather than
        // appending to the previous list; each comma-separated piece of "rule_image" becomes one
        // entry.
        SplitByCommaInvoke("rule_image", (string tag) => { Tags.Add(tag); });
        Banner = this.GetValue<string>("banner_image");
        DisplayId = this.GetValue<uint>("mst_gacha_display_id");
        EventTime = this.GetValue<string>("event_time");
    }
    #endregion
}
