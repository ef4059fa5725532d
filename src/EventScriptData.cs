/// <summary>
/// Wraps a raid event payload. After raw data is loaded into the underlying DataReader, a load
/// method reads nested objects into an EventRaidInfo and a ScriptValue, plus a boss flag and a
/// script name. The three load methods differ only in the base loader they call and the keys they
/// read. Each overwrites all four values, so whichever ran last decides what the getters return.
/// The getters and short-named properties are alternative names for those same fields.
/// </summary>
public class EventScriptData : DataReader
{
    private EventRaidInfo eventRaidData;

    private RecordSet records;

    private ScriptValue userPoint;

    private bool appearBossFlag;

    private string scriptName;

    public RecordSet GetRecordSet()
    {
        return records;
    }

    public virtual void ReadShopData(object rawData)
    {
        base.SetRawContent(rawData);
        EventRaidData = new EventRaidInfo(new DataReader(base.GetValue<object>("ShopData")));
        UserPoint = new ScriptValue(new DataReader(base.GetValue<object>("-")));
        AppearBossFlag = base.ReadBoolFlagE("charaID");
        ScriptName = base.GetValue<string>(" ");
    }

    public bool AppearBossFlag
    {
        get
        {
            return this.appearBossFlag;
        }
        private set
        {
            this.appearBossFlag = value;
        }
    }

    public string GetScriptLabel()
    {
        return this.scriptName;
    }

    public ScriptValue GetPointValue()
    {
        return userPoint;
    }

    public RecordSet Records
    {
        get
        {
            return records;
        }
        private set
        {
            records = value;
        }
    }

    /// <summary>
    /// This constructor assigns none of the four fields, so the getters return null and false until
    /// a load method runs.
    /// </summary>
    public EventScriptData()
        : base()
    {
    }

    public EventRaidInfo EventRaidData
    {
        get
        {
            return eventRaidData;
        }
        private set
        {
            eventRaidData = value;
        }
    }

    public ScriptValue UserPoint
    {
        get
        {
            return userPoint;
        }
        private set
        {
            userPoint = value;
        }
    }

    public EventRaidInfo GetEventRaidData()
    {
        return eventRaidData;
    }

    public override void SetRawData(object rawData)
    {
        base.SetRawPayload(rawData);
        EventRaidData = new EventRaidInfo(new DataReader(base.GetValue<object>("00")));
        UserPoint = new ScriptValue(new DataReader(base.GetValue<object>("common_stamina_recovery_ask")));
        AppearBossFlag = base.ReadBoolFlag("id");
        ScriptName = base.GetValue<string>("chara_form");
    }

    public ScriptValue GetStaminaValue()
    {
        return userPoint;
    }

    public RecordSet GetRecordList()
    {
        return records;
    }

    public ScriptValue GetUserValue()
    {
        return userPoint;
    }

    public string ScriptName
    {
        get
        {
            return this.scriptName;
        }
        private set
        {
            this.scriptName = value;
        }
    }

    public string GetScriptName()
    {
        return scriptName;
    }

    /// <summary>
    /// Calls the base loader first so that the GetValue calls below read from the new payload. Each
    /// nested object is then wrapped in its own DataReader before it is parsed.
    /// </summary>
    public override void LoadRawValue(object rawData)
    {
        base.LoadRawValue(rawData);
        // EventRaidInfo's constructor reads its own keys from this nested reader, so its fields
        // come from the eventRaidData object and not from the top level.
        EventRaidData = new EventRaidInfo(new DataReader(base.GetValue<object>("eventRaidData")));
        UserPoint = new ScriptValue(new DataReader(base.GetValue<object>("userPoint")));
        // ReadBoolFlagC is the same flag reader EventRaidInfo uses for open_event_story_flg.
        AppearBossFlag = base.ReadBoolFlagC("appearBossFlg");
        ScriptName = base.GetValue<string>("scriptName");
    }

    public ScriptValue GetPointSnapshot()
    {
        return userPoint;
    }

    public ScriptValue FNKPLMLDOPF => userPoint;
    public EventRaidInfo IDNKKCFPPKI => EventRaidData;
    public bool NLEIOEPMEGB => AppearBossFlag;
    /// <summary>The next personal reward (in userPoint).</summary>
    public ScriptValue PersonalReward => userPoint;

    public bool GetBossFlag()
    {
        return this.appearBossFlag;
    }

    /// <summary>
    /// Only forwards rawData to the base constructor; this constructor itself assigns none of the
    /// four fields.
    /// </summary>
    public EventScriptData(object rawData)
        : base(rawData)
    {
    }
}
