/*
 * Holds one event's state, read from a keyed source object. The DataReader base takes the raw
 * source, then LoadRawValue reads the display mode, the status, the script lines, the story id,
 * the center period and three nested records built from sub-objects of the same source. The
 * properties with private setters are assigned only in that load step, so a new load replaces all
 * of them together.
 */
using System.Collections.Generic;

public class EventDataSet : DataReader
{
    public EventDataSet.DisplayType Display;

    public ProfileData.TimingPhase CenterPeriod;

    public EventDataSet.EventStatus Status;

    private List<string> scriptLines;

    private uint storyId;

    private MasterDataRecord supporterInfo;

    private ProfileData userInfo;

    private UnionRankingData unionInfo;

    public enum DisplayType
    {
        /// <summary>
        /// TOP takes the next value after BEFORE_TOP, so it equals 2.
        /// </summary>
        BEFORE_TOP = 1,
        TOP
    }

    public enum EventStatus
    {
        STATUS_PRE_EVENT_MOVIE = 5,
        STATUS_FIRST_HALF = 10,
        STATUS_FOREVER_EVENT = 15,
        STATUS_FOREVER_EVENT_FINISH = 20,
        STATUS_THANKS_EVENT = 30,
        STATUS_THANKS_EVENT_FINISH = 40,
        STATUS_END = 50
    }

    public EventDataSet()
    {
    }

    public EventDataSet(object source) : base(source)
    {
    }

    public uint StoryId
    {
        get
        {
            return this.storyId;
        }
        private set
        {
            this.storyId = value;
        }
    }

    public List<string> ScriptLines
    {
        get
        {
            return this.scriptLines;
        }
        private set
        {
            this.scriptLines = value;
        }
    }

    public MasterDataRecord SupporterInfo
    {
        get
        {
            return this.supporterInfo;
        }
        private set
        {
            this.supporterInfo = value;
        }
    }

    public ProfileData UserInfo
    {
        get
        {
            return this.userInfo;
        }
        private set
        {
            this.userInfo = value;
        }
    }

    public UnionRankingData UnionInfo
    {
        get
        {
            return this.unionInfo;
        }
        private set
        {
            this.unionInfo = value;
        }
    }

    public override void LoadRawValue(object source)
    {
        // The base load runs before any of the keyed reads below.
        base.LoadRawValue(source);
        this.Display = this.GetValue<EventDataSet.DisplayType>("displayType");
        this.Status = this.GetValue<EventDataSet.EventStatus>("status");
        // A fresh list is made on every load, so ScriptLines is empty rather than null when
        // "advScript" is absent. Null entries are skipped and the rest are stored as their
        // ToString text, so [a, null, 3] becomes ["a", "3"].
        this.ScriptLines = new List<string>();
        List<object> list = this.GetValue<List<object>>("advScript");
        if (list != null)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] != null)
                {
                    this.ScriptLines.Add(list[i].ToString());
                }
            }
        }
        this.StoryId = this.GetValue<uint>("mstEventStoryID");
        // Each of the three nested records is always constructed, and each is handed whatever
        // GetValue returns for its key.
        this.SupporterInfo = new MasterDataRecord(this.GetValue<object>("eventSupporterData"));
        this.UserInfo = new ProfileData(this.GetValue<object>("eventUserData"));
        this.UnionInfo = new UnionRankingData(this.GetValue<object>("eventUnionData"));
        this.CenterPeriod = this.GetValue<ProfileData.TimingPhase>("centerPriod");
    }
}
