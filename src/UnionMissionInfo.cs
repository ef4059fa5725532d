using System.Diagnostics;

/// <summary>
/// Holds one union row of three values: a union id, a point kept as a string, and a rank. Only the
/// load methods below fill them, through private setters, so callers see the row as read-only.
/// </summary>
public class UnionMissionInfo : DataReader
{
    /// <summary>
    /// Hidden from the debugger so watch windows show the property once rather than both it and its
    /// backing field.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private uint unionId;
    public uint UnionId
    {
        get
        {
            return unionId;
        }
        private set
        {
            unionId = value;
        }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string point;
    public string Point
    {
        get
        {
            return point;
        }
        private set
        {
            point = value;
        }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int rank;
    public int Rank
    {
        get
        {
            return rank;
        }
        private set
        {
            rank = value;
        }
    }

    // Other names the union battle screen copies read the row by: union id, point, rank.
    public uint Id => UnionId;
    public uint GetUnionId() => UnionId;
    public uint FMHHHCFBIBC() => UnionId;
    public uint CONFDMOMGDC() => UnionId;
    public uint BCFFFGMBDFJ() => UnionId;
    public string Score => Point;
    public string EGCMGFMKBOJ => Point;
    public string GetPoint() => Point;
    public string ABEANANEJNF() => Point;
    public int NFGAKIGGLNJ => Rank;
    public int GetRank() => Rank;
    public int GetRankText() => Rank;
    public int KAHHOAGHBIL() => Rank;
    public int HOENPGENGHK() => Rank;
    public int AIFHIEINCEO() => Rank;

    /// <summary>
    /// Leaves unionId at 0, point null and rank at 0 until a load method runs.
    /// </summary>
    public UnionMissionInfo()
    {
    }

    /// <summary>
    /// Passes the raw data to the base constructor.
    /// </summary>
    public UnionMissionInfo(object data)
        : base(data)
    {
    }

    /// <summary>
    /// Reads the field directly, so it returns the same value as UnionId and each of its aliases.
    /// </summary>
    public uint GetUnionIdValue()
    {
        return unionId;
    }

    public uint GetUnionIdSnapshot()
    {
        return unionId;
    }

    public uint GetUnionIdCopy()
    {
        return unionId;
    }

    public uint GetUnionIdBackup()
    {
        return unionId;
    }

    public uint GetUnionIdRecord()
    {
        return unionId;
    }

    public string GetPointValue()
    {
        return point;
    }

    /// <summary>
    /// Same as Rank: every rank getter here returns the one field.
    /// </summary>
    public int GetRankValue()
    {
        return rank;
    }

    public int GetRankSnapshot()
    {
        return rank;
    }

    public int GetRankCopy()
    {
        return rank;
    }

    public int GetRankBackup()
    {
        return rank;
    }

    public int GetRankRecord()
    {
        return rank;
    }

    /// <summary>
    /// The base load runs first so that GetValue reads from the data just given. Each field then
    /// takes the value under its key, so a row whose rank is 3 leaves Rank at 3.
    /// </summary>
    public override void LoadRawValue(object data)
    {
        base.LoadRawValue(data);
        UnionId = GetValue<uint>("mst_union_id");
        Point = GetValue<string>("point");
        Rank = GetValue<int>("rank");
    }

    /// <summary>
    /// Stores the data through SetRawValue, then fills the same three fields from a different set
    /// of keys.
    /// </summary>
    public virtual void LoadPopupData(object data)
    {
        base.SetRawValue(data);
        UnionId = GetValue<uint>("white");
        Point = GetValue<string>("id");
        Rank = GetValue<int>("friend_search_result_popup_title");
    }

    /// <summary>
    /// Follows the same pattern, storing the data through SetRawData and reading another set of
    /// keys.
    /// </summary>
    public virtual void LoadMissionInfo(object data)
    {
        base.SetRawData(data);
        UnionId = GetValue<uint>("mst_mission_requirement");
        Point = GetValue<string>("mst_chara_message");
        Rank = GetValue<int>("link_url");
    }

    /// <summary>
    /// Loads through the base LoadRawValue as LoadRawValue does, but reads the three fields under
    /// other keys.
    /// </summary>
    public override void SetRawBody(object data)
    {
        base.LoadRawValue(data);
        UnionId = GetValue<uint>("tips");
        Point = GetValue<string>("注意");
        Rank = GetValue<int>("back_data");
    }
}
