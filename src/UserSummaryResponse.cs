/// <summary>
/// Reads a shorter user summary from raw response data. LoadRawValue loads the DataReader base,
/// reads the follow result and friend type when their keys exist, and copies the id, name, card id,
/// level and last-login text from a nested simpleUserData object through a second DataReader. The
/// values sit in properties with private setters and are exposed again by a set of plain Get
/// methods.
/// </summary>
public class UserSummaryResponse : DataReader
{
    public int FollowResultType
    {
        get
        {
            return this.followResultType;
        }
        private set
        {
            this.followResultType = value;
        }
    }
    private int followResultType;
    public int FriendType
    {
        get
        {
            return this.friendType;
        }
        private set
        {
            this.friendType = value;
        }
    }
    private int friendType;
    public uint UserId
    {
        get
        {
            return this.userId;
        }
        private set
        {
            this.userId = value;
        }
    }
    private uint userId;
    public uint CardId
    {
        get
        {
            return this.cardId;
        }
        private set
        {
            this.cardId = value;
        }
    }
    private uint cardId;
    public string UserName
    {
        get
        {
            return this.userName;
        }
        private set
        {
            this.userName = value;
        }
    }
    private string userName;
    public int UserLevel
    {
        get
        {
            return this.userLevel;
        }
        private set
        {
            this.userLevel = value;
        }
    }
    private int userLevel;
    public string LastLoginText
    {
        get
        {
            return this.lastLoginText;
        }
        private set
        {
            this.lastLoginText = value;
        }
    }
    private string lastLoginText;

    /// <summary>
    /// Each top-level read is guarded by HasDataKey, so a response that omits a key leaves the
    /// matching field unchanged. For example, a response that carries only friendType updates
    /// FriendType, while FollowResultType keeps its earlier value, which is 0 on a new instance.
    /// </summary>
    public override void LoadRawValue(object rawValue)
    {
        base.LoadRawValue(rawValue);
        if (this.HasDataKey("followResultType"))
        {
            this.FollowResultType = this.GetValue<int>("followResultType");
        }
        if (this.HasDataKey("friendType"))
        {
            this.FriendType = this.GetValue<int>("friendType");
        }
        // Without simpleUserData, the id, name, card id, level and last-login fields all keep
        // their previous values.
        if (this.HasDataKey("simpleUserData"))
        {
            // Only the five keys below are read from the nested object; nickname, birthday and
            // deck data are not taken here, even if present.
            DataReader userData = new DataReader(this.GetValue<object>("simpleUserData"));
            if (userData != null)
            {
                this.UserId = userData.GetValue<uint>("user_id");
                this.UserName = userData.GetValue<string>("user_name");
                this.CardId = userData.GetValue<uint>("mst_card_id");
                this.UserLevel = userData.GetValue<int>("user_level");
                this.LastLoginText = userData.GetValue<string>("last_login_str");
            }
        }
    }

    /// <summary>
    /// Hands the raw value to the DataReader constructor without any extra work in this class.
    /// </summary>
    public UserSummaryResponse(object rawValue)
        : base(rawValue)
    { }

    /// <summary>
    /// Leaves every field at its default until LoadRawValue assigns it.
    /// </summary>
    public UserSummaryResponse()
    { }

    /// <summary>
    /// The Get methods below each return a backing field as is; suffixes such as Raw, Source, Text
    /// or Count do not change the value or its type.
    /// </summary>
    public int GetUserLevelValue()
    {
        return this.userLevel;
    }
    public uint GetCardIdValue()
    {
        return this.cardId;
    }
    public int GetUserLevelCopy()
    {
        return this.userLevel;
    }
    public int GetUserLevelText()
    {
        return this.userLevel;
    }
    public int GetFriendType()
    {
        return this.friendType;
    }
    public string GetLastLoginTextValue()
    {
        return this.lastLoginText;
    }
    public string GetLastLoginTextCopy()
    {
        return this.lastLoginText;
    }
    public uint GetUserIdValue()
    {
        return this.userId;
    }
    public int GetFollowResultType()
    {
        return this.followResultType;
    }
    public uint GetCardIdRaw()
    {
        return this.cardId;
    }
    public uint GetCardIdSource()
    {
        return this.cardId;
    }
    public uint GetUserIdCopy()
    {
        return this.userId;
    }
    public string GetLastLoginTextSource()
    {
        return this.lastLoginText;
    }
    public int GetFollowResultTypeValue()
    {
        return this.followResultType;
    }
    public uint GetCardIdCopy()
    {
        return this.cardId;
    }
    public int GetFriendTypeCopy()
    {
        return this.friendType;
    }
    public int GetUserLevelCount()
    {
        return this.userLevel;
    }
}
