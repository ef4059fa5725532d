/// <summary>
/// Holds one helper user's record read from a raw data object through the DataReader base.
/// LoadRawValue runs the base load first, then copies seven keyed values, such as "userID" and
/// "totalPower", into properties that only this class can set.
/// </summary>
public class HelpUserData : DataReader
{
    public uint MstCardId { get; private set; }

    public string UserName { get; private set; }

    public int CardLevel { get; private set; }

    public int TotalPower { get; private set; }

    public uint FriendType { get; private set; }

    public uint UserId { get; private set; }

    public uint UserLevel { get; private set; }

    public HelpUserData()
    {
    }

    public HelpUserData(object data) : base(data)
    {
    }

    public override void LoadRawValue(object data)
    {
        base.LoadRawValue(data);
        this.UserId = this.GetValue<uint>("userID");
        this.MstCardId = this.GetValue<uint>("mstCardID");
        this.UserLevel = this.GetValue<uint>("userLevel");
        this.UserName = this.GetValue<string>("userName");
        this.CardLevel = this.GetValue<int>("cardLevel");
        this.TotalPower = this.GetValue<int>("totalPower");
        this.FriendType = this.GetValue<uint>("friendType");
    }
}
