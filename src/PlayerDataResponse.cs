/// <summary>
/// Reads a player's menu ranking and list of position ids from raw response data in LoadRawValue,
/// after the base loader has run on the same data.
/// </summary>
public class PlayerDataResponse : DataReader
{
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private uint menuRanking;
    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.Collections.Generic.List<int> positionIds;
    public PlayerDataResponse(object data) : base(data)
    {
    }
    public uint MenuRanking
    {
        get
        {
            return menuRanking;
        }
        set
        {
            menuRanking = value;
        }
    }
    public PlayerDataResponse()
    {
    }
    public override void LoadRawValue(object data)
    {
        base.LoadRawValue(data);
        MenuRanking = this.GetValue<uint>("mst_unit_skill_id");
        // A new list is created on every load, so positions from an earlier load are discarded
        // rather than appended to.
        PositionIds = new System.Collections.Generic.List<int>();
        System.Collections.Generic.List<object> a = this.GetValue<System.Collections.Generic.List<object>>("position");
        // Each entry is converted through its string form, so a boxed number 3 becomes "3" and
        // then 3, and a non-numeric entry makes int.Parse throw.
        foreach (object b in a)
        {
            PositionIds.Add(int.Parse(b.ToString()));
        }
    }
    public System.Collections.Generic.List<int> PositionIds
    {
        get
        {
            return positionIds;
        }
        set
        {
            positionIds = value;
        }
    }
}
