/// <summary>
/// Reads a user profile from raw response data. LoadRawValue first passes the raw value to the
/// DataReader base, then reads a top-level friend type. It then copies the user fields out of a
/// nested simpleUserData object through a second DataReader, and builds the deck from userDeckData.
/// The properties have private setters, so within this class only LoadRawValue assigns them, and
/// the many Get methods return those same fields.
/// </summary>
public class UserDataResponse3 : DataReader
{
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
    /// <summary>
    /// The base load comes first, and every lookup after it goes through this reader or through one
    /// built from its data.
    /// </summary>
    public override void LoadRawValue(object rawValue)
    {
        base.LoadRawValue(rawValue);
        // friendType is read without a HasDataKey check, unlike the nested user block below; what
        // GetValue yields for a missing key is up to DataReader.
        this.FriendType = this.GetValue<int>("friendType");
        // When simpleUserData is absent, the user fields keep the values they held before this
        // call, which on a new instance are 0 for the ids and level and null for the strings.
        if (this.HasDataKey("simpleUserData"))
        {
            // The nested object gets its own DataReader so that its snake_case keys are looked up
            // in that inner object and not at the top level.
            DataReader userData = new DataReader(this.GetValue<object>("simpleUserData"));
            if (userData != null)
            {
                this.UserId = userData.GetValue<uint>("user_id");
                this.UserName = userData.GetValue<string>("user_name");
                this.UserNickname = userData.GetValue<string>("user_nickname");
                this.Birthday = userData.GetValue<string>("birthday");
                this.CardId = userData.GetValue<uint>("mst_card_id");
                this.UserLevel = userData.GetValue<int>("user_level");
                this.LastLoginText = userData.GetValue<string>("last_login_str");
            }
        }
        // Deck is replaced with a new DeckData on every load, whether or not userDeckData is
        // present, and is not merged with the previous one.
        this.Deck = new DeckData(this.GetValue<object>("userDeckData"));
    }

    /// <summary>
    /// Hands the raw value straight to the DataReader constructor and adds no work of its own.
    /// </summary>
    public UserDataResponse3(object rawValue)
        : base(rawValue)
    { }

    public UserDataResponse3()
    { }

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
    public string UserNickname
    {
        get
        {
            return this.userNickname;
        }
        private set
        {
            this.userNickname = value;
        }
    }
    private string userNickname;
    public string Birthday
    {
        get
        {
            return this.birthday;
        }
        private set
        {
            this.birthday = value;
        }
    }
    private string birthday;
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
    public DeckData Deck
    {
        get
        {
            return this.deck;
        }
        private set
        {
            this.deck = value;
        }
    }
    private DeckData deck;

    /// <summary>
    /// The Get methods from here to the end each return a backing field as is. Methods with
    /// different suffixes, such as GetUserLevel and GetUserLevelCount, give the same value, and
    /// despite names like Text each one returns the field's own type with no conversion.
    /// </summary>
    public int GetFriendType()
    {
        return this.friendType;
    }
    public uint GetUserIdCopy()
    {
        return this.userId;
    }
    public int GetFriendTypeCopy()
    {
        return this.friendType;
    }
    public uint GetCardIdValue()
    {
        return this.cardId;
    }
    public int GetFriendTypeValue()
    {
        return this.friendType;
    }
    public int GetUserLevelCount()
    {
        return this.userLevel;
    }
    public int GetUserLevel()
    {
        return this.userLevel;
    }
    public int GetUserLevelValue()
    {
        return this.userLevel;
    }
    public uint GetUserIdValue()
    {
        return this.userId;
    }
    public string GetUserNicknameText()
    {
        return this.userNickname;
    }
    public uint GetUserId()
    {
        return this.userId;
    }
    public int GetUserLevelCopy()
    {
        return this.userLevel;
    }
    public string GetBirthdayLabel()
    {
        return this.birthday;
    }
    public string GetBirthday()
    {
        return this.birthday;
    }
    public string GetLastLoginText()
    {
        return this.lastLoginText;
    }
    public string GetBirthdayValue()
    {
        return this.birthday;
    }
    public string GetBirthdayText()
    {
        return this.birthday;
    }
    public string GetUserNickname()
    {
        return this.userNickname;
    }
    public string GetUserName()
    {
        return this.userName;
    }
    public string GetBirthdayRaw()
    {
        return this.birthday;
    }
    /// <summary>
    /// Returns the DeckData object that LoadRawValue last assigned, or null if it has not been
    /// assigned.
    /// </summary>
    public DeckData GetDeck()
    {
        return this.deck;
    }
    public uint GetCardId()
    {
        return this.cardId;
    }
    public uint GetCardIdText()
    {
        return this.cardId;
    }
    public uint GetCardIdCopy()
    {
        return this.cardId;
    }
    public int GetUserLevelText()
    {
        return this.userLevel;
    }
}
