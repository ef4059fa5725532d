/*
 * Fills a user profile record from a raw payload. Each Load method first hands the payload to a
 * DataReader base method, then reads typed values by key through GetValue and stores them in seven
 * private fields. The methods differ only in which base call, which keys and which key test they
 * use, and every one of them writes all seven fields. The login time is read only when its key
 * test passes; otherwise it becomes default(DateTime), which is DateTime.MinValue. The properties,
 * Set helpers and Get helpers are plain aliases over the same fields, so any of them reads or
 * writes the same state.
 */
using System;

public class UserProfile : DataReader
{
    /// <summary>
    /// The payload is stored through SetRawPayload before any GetValue call, because the reads go
    /// through the base reader. All seven fields are overwritten, so no value from an earlier load
    /// survives.
    /// </summary>
    public virtual void LoadMainStory(object data)
    {
        base.SetRawPayload(data);
        this.SetUserId(this.GetValue<uint>("mstCardID"));
        this.SetMstCardId(this.GetValue<uint>("menu_com_title_mainstory"));
        this.UserName = this.GetValue<string>("user_id");
        this.UserLevel = this.GetValue<int>("id");
        // The key test here is HasDataKeyOrFalse. When it fails, the time is reset instead of
        // keeping the value from a previous load.
        if (this.HasDataKeyOrFalse("000000000"))
        {
            long num = this.GetValue<long>("userID");
            // Converted with ConvertUnixTimeLocal. LoadFollowRecord, LoadCharaFace and the
            // LoadRawValue override use ConvertUnixTime instead.
            this.SetLastLoginTime(UserSession.ConvertUnixTimeLocal(num));
        }
        else
        {
            this.LastLoginTime = default(DateTime);
        }
        this.LastLoginText = this.GetValue<string>("store_product_id");
        this.SetFriendType(this.GetValue<int>("00"));
    }
    
    public virtual void LoadRewardList(object data)
    {
        // Calls base.LoadRawValue directly, which skips this class's override below. So only the
        // keys listed in this method are read, not the user_id style keys.
        base.LoadRawValue(data);
        this.SetUserId(this.GetValue<uint>("userRewardList"));
        this.SetMstCardIdLatest(this.GetValue<uint>("com.unity3d.player.UnityPlayer"));
        this.SetUserName(this.GetValue<string>("loseUnionRewardList"));
        this.UserLevel = this.GetValue<int>("card");
        if (this.HasDataKey("battlemenu_troopselect_unitorganize_title"))
        {
            long num = this.GetValue<long>("description");
            // Like LoadMainStory, this branch uses the Local conversion.
            this.LastLoginTime = UserSession.ConvertUnixTimeLocal(num);
        }
        else
        {
            this.SetLastLoginTimeValue(default(DateTime));
        }
        this.SetLastLoginText(this.GetValue<string>("chara_message_weight"));
        this.SetFriendTypeValue(this.GetValue<int>("scene_id"));
    }
    
    public virtual void LoadFollowRecord(object data)
    {
        // ReplaceRawValue takes the payload here, and it must run before the reads that follow.
        base.ReplaceRawValue(data);
        this.SetUserId(this.GetValue<uint>("eventstory_non_text"));
        this.SetMstCardId(this.GetValue<uint>("purchaseTime"));
        this.UserName = this.GetValue<string>("responseType");
        this.SetUserLevel(this.GetValue<int>("unionbattle_top_before_period"));
        // IsEmptyOrHasKey decides whether a time is read. The else branch still writes MinValue,
        // so the field is never left stale.
        if (this.IsEmptyOrHasKey("back_menu"))
        {
            long num = this.GetValue<long>("followType");
            this.LastLoginTime = UserSession.ConvertUnixTime(num);
        }
        else
        {
            this.SetLastLoginTimeRaw(default(DateTime));
        }
        this.SetLastLoginTextRaw(this.GetValue<string>("raid_spr"));
        this.SetFriendTypeRaw(this.GetValue<int>("card_status_takeout_album_content"));
    }
    
    public virtual void LoadCharaFace(object data)
    {
        // SetRawContent takes the payload before the reads, as in the other loaders.
        base.SetRawContent(data);
        this.SetUserIdRaw(this.GetValue<uint>("voice_delete_ask"));
        this.SetMstCardIdRaw(this.GetValue<uint>("mission3_complete_flg"));
        this.UserName = this.GetValue<string>("#ffe5bfff");
        this.SetUserLevel(this.GetValue<int>("0.0"));
        if (this.HasDataKey("common_union_"))
        {
            long num = this.GetValue<long>("{0}/{1}");
            // The converted time goes through SetLastLoginTimeRaw. This writes the same field as
            // the LastLoginTime property setter.
            this.SetLastLoginTimeRaw(UserSession.ConvertUnixTime(num));
        }
        else
        {
            this.SetLastLoginTimeValue(default(DateTime));
        }
        this.SetLastLoginText(this.GetValue<string>("chara"));
        this.SetFriendTypeRaw(this.GetValue<int>("chara_face"));
    }
    
    /// <summary>
    /// Overrides the base loader. After base.LoadRawValue has taken the payload, it reads the
    /// snake_case keys that match each field by name. A call to LoadRawValue through a DataReader
    /// reference runs this version.
    /// </summary>
    public override void LoadRawValue(object data)
    {
        base.LoadRawValue(data);
        this.UserId = this.GetValue<uint>("user_id");
        this.MstCardId = this.GetValue<uint>("mst_card_id");
        this.UserName = this.GetValue<string>("user_name");
        this.UserLevel = this.GetValue<int>("user_level");
        // last_login_time is checked before it is read. A payload without it gives
        // DateTime.MinValue, not whatever GetValue returns for an absent key.
        if (this.HasDataKey("last_login_time"))
        {
            long num = this.GetValue<long>("last_login_time");
            this.LastLoginTime = UserSession.ConvertUnixTime(num);
        }
        else
        {
            this.LastLoginTime = default(DateTime);
        }
        // The text form of the login comes from last_login_str, a key separate from the numeric
        // last_login_time.
        this.LastLoginText = this.GetValue<string>("last_login_str");
        this.FriendType = this.GetValue<int>("friend_type");
    }
    
    /// <summary>
    /// Leaves every field at its default (zero, null or MinValue) until one of the Load methods
    /// runs.
    /// </summary>
    public UserProfile()
    {
    }
    
    /// <summary>
    /// Hands data to the DataReader constructor; this class sets no field of its own here.
    /// </summary>
    public UserProfile(object data) : base(data)
    {
    }
    
    /// <summary>
    /// Backing fields shared by the properties, the Set helpers and the Get helpers.
    /// </summary>
    private uint userId;
    
    private uint mstCardId;
    
    private string userName;
    
    private int userLevel;
    
    private DateTime lastLoginTime;
    
    private string lastLoginText;
    
    private int friendType;
    
    /// <summary>
    /// Each property has a private setter, so outside code can only read the loaded values.
    /// </summary>
    public uint UserId { get { return userId; } private set { userId = value; } }
    
    public uint MstCardId { get { return mstCardId; } private set { mstCardId = value; } }
    
    public string UserName { get { return userName; } private set { userName = value; } }
    
    public int UserLevel { get { return userLevel; } private set { userLevel = value; } }
    
    public DateTime LastLoginTime { get { return lastLoginTime; } private set { lastLoginTime = value; } }
    
    public string LastLoginText { get { return lastLoginText; } private set { lastLoginText = value; } }
    
    public int FriendType { get { return friendType; } private set { friendType = value; } }
    
    /// <summary>
    /// Every Set variant below assigns its field directly, with no checks. The suffix (Raw, Latest,
    /// Value) does not change the behaviour.
    /// </summary>
    private void SetUserId(uint value) { userId = value; }
    
    private void SetUserIdRaw(uint value) { userId = value; }
    
    private void SetMstCardId(uint value) { mstCardId = value; }
    
    private void SetMstCardIdLatest(uint value) { mstCardId = value; }
    
    private void SetMstCardIdRaw(uint value) { mstCardId = value; }
    
    private void SetUserName(string value) { userName = value; }
    
    private void SetUserLevel(int value) { userLevel = value; }
    
    private void SetLastLoginTime(DateTime value) { lastLoginTime = value; }
    
    private void SetLastLoginTimeValue(DateTime value) { lastLoginTime = value; }
    
    private void SetLastLoginTimeRaw(DateTime value) { lastLoginTime = value; }
    
    private void SetLastLoginText(string value) { lastLoginText = value; }
    
    private void SetLastLoginTextRaw(string value) { lastLoginText = value; }
    
    private void SetFriendType(int value) { friendType = value; }
    
    private void SetFriendTypeValue(int value) { friendType = value; }
    
    private void SetFriendTypeRaw(int value) { friendType = value; }
    
    /// <summary>
    /// Every Get variant returns the current field unchanged. The suffixes Cached, Snapshot, Stored
    /// and Final do not keep copies; all of them read the one shared field.
    /// </summary>
    public uint GetUserId() { return userId; }
    
    public uint GetUserIdValue() { return userId; }
    
    public uint GetUserIdLatest() { return userId; }
    
    public uint GetUserIdFinal() { return userId; }
    
    public uint GetMstCardId() { return mstCardId; }
    
    public uint GetMstCardIdValue() { return mstCardId; }
    
    public uint GetMstCardIdCached() { return mstCardId; }
    
    public uint GetMstCardIdStored() { return mstCardId; }
    
    public uint GetMstCardIdLatest() { return mstCardId; }
    
    public string GetUserName() { return userName; }
    
    public string GetUserNameValue() { return userName; }
    
    public int GetUserLevel() { return userLevel; }
    
    public int GetUserLevelValue() { return userLevel; }
    
    public int GetUserLevelCurrent() { return userLevel; }
    
    public int GetUserLevelSnapshot() { return userLevel; }
    
    public int GetUserLevelCached() { return userLevel; }
    
    public int GetUserLevelStored() { return userLevel; }
    
    public int GetUserLevelLatest() { return userLevel; }
    
    public int GetUserLevelFinal() { return userLevel; }
    
    public DateTime GetLastLoginTime() { return lastLoginTime; }
    
    public DateTime GetLastLoginTimeValue() { return lastLoginTime; }
    
    public string GetLastLoginText() { return lastLoginText; }
    
    public string GetLoginText() { return lastLoginText; }
    
    public string GetLastLoginStr() { return lastLoginText; }
    
    public string GetLastLoginTextCurrent() { return lastLoginText; }
    
    public string GetLastLoginTextLatest() { return lastLoginText; }
    
    public string GetLastLoginTextFinal() { return lastLoginText; }
    
    /// <summary>
    /// friendType is read from one key per loader, for example friend_type in LoadRawValue.
    /// </summary>
    public int GetFriendType() { return friendType; }
    
    public int GetFriendTypeSnapshot() { return friendType; }
    
    public int GetFriendTypeRaw() { return friendType; }
    
    public int GetFriendTypeCached() { return friendType; }
    
    public int GetFriendTypeStored() { return friendType; }
}
