/*
 * Reads a title, a count and a list of items out of a raw object given to DataReader, or takes
 * them straight from the three-argument constructor. Each Apply method, and the SetRawBody and
 * LoadRawValue overrides, hands the raw object to one base intake method. It then reads three
 * values with GetValue under keys fixed for that method. The numbered private setters and public
 * getters are interchangeable: every setter of a property only assigns it and every getter only
 * returns it, so which variant a method picks has no effect on the result. Each load overwrites
 * all three properties.
 */
using System.Collections.Generic;

public class ScreenData : DataReader
{
    /// <summary>
    /// Private setters mean only this class changes these values; outside code reads them through
    /// the properties or the numbered getters.
    /// </summary>
    public string Title { get; private set; }
    public int Count { get; private set; }
    /// <summary>
    /// Holds a list reference, not a copy. The constructor and setters store the list they are
    /// given, and the getters hand back that same list, so changes made through any of them show up
    /// everywhere.
    /// </summary>
    public List<System.Object> Items { get; private set; }

    public ScreenData()
    {
    }

    public ScreenData(object raw) : base(raw)
    {
    }

    /// <summary>
    /// Fills the properties directly, without any raw object; the base is built through its
    /// parameterless constructor.
    /// </summary>
    public ScreenData(string title, int count, List<System.Object> items)
    {
        this.Title = title;
        this.Count = count;
        this.Items = items;
    }

    /// <summary>
    /// The Title setters differ only in name; each assigns the value unchanged, with no check for
    /// null.
    /// </summary>
    private void SetTitlePrimary(string value)
    {
        this.Title = value;
    }

    private void SetTitleSecondary(string value)
    {
        this.Title = value;
    }

    private void SetTitleTertiary(string value)
    {
        this.Title = value;
    }

    private void SetTitleQuaternary(string value)
    {
        this.Title = value;
    }

    private void SetTitleQuinary(string value)
    {
        this.Title = value;
    }

    private void SetTitleSenary(string value)
    {
        this.Title = value;
    }

    private void SetTitleSeptenary(string value)
    {
        this.Title = value;
    }

    /// <summary>
    /// Same pattern for Count: each variant stores the int exactly as given.
    /// </summary>
    private void SetCountPrimary(int value)
    {
        this.Count = value;
    }

    private void SetCountSecondary(int value)
    {
        this.Count = value;
    }

    private void SetCountTertiary(int value)
    {
        this.Count = value;
    }

    private void SetCountQuaternary(int value)
    {
        this.Count = value;
    }

    /// <summary>
    /// Same pattern for Items: each stores the reference it receives, null included.
    /// </summary>
    private void SetItemsPrimary(List<System.Object> value)
    {
        this.Items = value;
    }

    private void SetItemsSecondary(List<System.Object> value)
    {
        this.Items = value;
    }

    private void SetItemsTertiary(List<System.Object> value)
    {
        this.Items = value;
    }

    private void SetItemsQuaternary(List<System.Object> value)
    {
        this.Items = value;
    }

    private void SetItemsQuinary(List<System.Object> value)
    {
        this.Items = value;
    }

    private void SetItemsSenary(List<System.Object> value)
    {
        this.Items = value;
    }

    /// <summary>
    /// The getters are interchangeable too; each returns the current Title, Count or Items with no
    /// copying and no default value substituted.
    /// </summary>
    public string GetTitlePrimary()
    {
        return Title;
    }

    public string GetTitleSecondary()
    {
        return Title;
    }

    public string GetTitleTertiary()
    {
        return Title;
    }

    public string GetTitleQuaternary()
    {
        return Title;
    }

    public string GetTitleQuinary()
    {
        return Title;
    }

    public string GetTitleSenary()
    {
        return Title;
    }

    public string GetTitleSeptenary()
    {
        return Title;
    }

    public string GetTitleOctonary()
    {
        return Title;
    }

    public string GetTitleNonary()
    {
        return Title;
    }

    public string GetTitleDenary()
    {
        return Title;
    }

    public int GetCountPrimary()
    {
        return Count;
    }

    public int GetCountSecondary()
    {
        return Count;
    }

    public int GetCountTertiary()
    {
        return Count;
    }

    public int GetCountQuaternary()
    {
        return Count;
    }

    public int GetCountQuinary()
    {
        return Count;
    }

    public int GetCountSenary()
    {
        return Count;
    }

    public int GetCountSeptenary()
    {
        return Count;
    }

    public List<System.Object> GetItemsPrimary()
    {
        return Items;
    }

    public List<System.Object> GetItemsSecondary()
    {
        return Items;
    }

    public List<System.Object> GetItemsTertiary()
    {
        return Items;
    }

    public List<System.Object> GetItemsQuaternary()
    {
        return Items;
    }

    public List<System.Object> GetItemsQuinary()
    {
        return Items;
    }

    public List<System.Object> GetItemsSenary()
    {
        return Items;
    }

    public List<System.Object> GetItemsSeptenary()
    {
        return Items;
    }

    public List<System.Object> GetItemsOctonary()
    {
        return Items;
    }

    public List<System.Object> GetItemsNonary()
    {
        return Items;
    }

    public List<System.Object> GetItemsDenary()
    {
        return Items;
    }

    public List<System.Object> GetItemsUndenary()
    {
        return Items;
    }

    public List<System.Object> GetItemsDuodenary()
    {
        return Items;
    }

    /// <summary>
    /// Starts by handing the raw object to SetRawContent. The three reads that follow replace every
    /// property, so nothing from an earlier Apply call survives.
    /// </summary>
    public virtual void ApplyBattleSkipData(object raw)
    {
        base.SetRawContent(raw);
        SetTitleTertiary(GetValue<string>("Tutorial_Skip_Battle"));
        SetCountPrimary(GetValue<int>("RenderRawImage"));
        SetItemsTertiary(GetValue<List<System.Object>>("scriptName"));
    }

    public virtual void ApplyRewardData(object raw)
    {
        base.SetRawContent(raw);
        SetTitlePrimary(GetValue<string>("ー"));
        SetCountPrimary(GetValue<int>("first_rewards"));
        SetItemsQuaternary(GetValue<List<System.Object>>("refuseCounts"));
    }

    public virtual void ApplyEventSupporterData(object raw)
    {
        base.SetRawBody(raw);
        SetTitlePrimary(GetValue<string>("mstEventSupporterID"));
        SetCountTertiary(GetValue<int>("PopupDataConfirm"));
        SetItemsQuinary(GetValue<List<System.Object>>("cardStatus"));
    }

    public virtual void ApplyStatusRankData(object raw)
    {
        base.ReplaceRawValue(raw);
        SetTitleQuaternary(GetValue<string>("status_rank"));
        SetCountPrimary(GetValue<int>("Base Layer.Bushou"));
        SetItemsSecondary(GetValue<List<System.Object>>("master/"));
    }

    public virtual void ApplyWaveData(object raw)
    {
        base.SetRawData(raw);
        // Assigns Title directly instead of through a setter; the outcome is the same, since the
        // setters only assign.
        this.Title = GetValue<string>("waveNo");
        SetCountTertiary(GetValue<int>("srare"));
        SetItemsTertiary(GetValue<List<System.Object>>("friend_list_not_follower"));
    }

    /// <summary>
    /// As an override, this runs when SetRawBody is called on a ScreenData. The base.SetRawBody
    /// calls in ApplyEventSupporterData, ApplyCardStandData, ApplyBannerData and
    /// ApplyPopupContentData bypass it, so its three keys are not read there.
    /// </summary>
    public override void SetRawBody(object raw)
    {
        base.SetRawBody(raw);
        this.Title = GetValue<string>("Tutorial_Start_Title");
        SetCountSecondary(GetValue<int>("PopupFriendListSort"));
        SetItemsSenary(GetValue<List<System.Object>>("option_gameoption_section_staging"));
    }

    public virtual void ApplyResultTitleData(object raw)
    {
        base.SetRawValue(raw);
        SetTitleTertiary(GetValue<string>("result_reward_title_user"));
        SetCountSecondary(GetValue<int>("data_takeover_regist_success_content"));
        SetItemsSecondary(GetValue<List<System.Object>>("userDeckData"));
    }

    /// <summary>
    /// Assigns all three properties directly. No Apply method calls LoadRawValue, so these keys are
    /// read only when LoadRawValue itself is invoked.
    /// </summary>
    public override void LoadRawValue(object raw)
    {
        base.LoadRawValue(raw);
        this.Title = GetValue<string>("url");
        this.Count = GetValue<int>("downloadVersion");
        this.Items = GetValue<List<System.Object>>("downloadList");
    }

    public virtual void ApplyEditionData(object raw)
    {
        base.SetRawData(raw);
        SetTitleSenary(GetValue<string>("editionType"));
        SetCountTertiary(GetValue<int>("af_content_id"));
        SetItemsQuinary(GetValue<List<System.Object>>("resultData"));
    }

    public virtual void ApplyCardStandData(object raw)
    {
        base.SetRawBody(raw);
        SetTitleSenary(GetValue<string>("card_stand/ca_stand_"));
        SetCountTertiary(GetValue<int>("gacha/gachaEmissions"));
        SetItemsQuaternary(GetValue<List<System.Object>>("item/itemList"));
    }

    public virtual void ApplyFollowerData(object raw)
    {
        base.SetRawData(raw);
        SetTitleQuinary(GetValue<string>("user_max_follower"));
        SetCountTertiary(GetValue<int>("てんがのサーバーURLいれる"));
        SetItemsPrimary(GetValue<List<System.Object>>("criticalType"));
    }

    public virtual void ApplyStoryData(object raw)
    {
        base.SetRawValue(raw);
        SetTitleTertiary(GetValue<string>("story/cardStoryList"));
        SetCountPrimary(GetValue<int>("PopupBattleRetireConf"));
        SetItemsQuaternary(GetValue<List<System.Object>>("00"));
    }

    /// <summary>
    /// Mission data and status-rank data share the ReplaceRawValue intake; the two differ only in
    /// the keys read afterwards.
    /// </summary>
    public virtual void ApplyMissionData(object raw)
    {
        base.ReplaceRawValue(raw);
        SetTitleSeptenary(GetValue<string>("00"));
        SetCountTertiary(GetValue<int>("mission_requirement_id"));
        SetItemsTertiary(GetValue<List<System.Object>>("skinshipPoint2"));
    }

    public virtual void ApplyBannerData(object raw)
    {
        base.SetRawBody(raw);
        SetTitlePrimary(GetValue<string>("areaReward"));
        // Count is assigned directly here, while Title and Items go through setters; the effect is
        // the same either way.
        this.Count = GetValue<int>("mst_banner_id");
        SetItemsSecondary(GetValue<List<System.Object>>("3"));
    }

    public virtual void ApplyPopupContentData(object raw)
    {
        base.SetRawBody(raw);
        SetTitleSecondary(GetValue<string>(" MB"));
        SetCountQuaternary(GetValue<int>("cad_icon_type_{0}"));
        SetItemsQuinary(GetValue<List<System.Object>>("data_regist_popup_content"));
    }

    public virtual void ApplyBillingData(object raw)
    {
        // Uses SetRawValue as its intake, like ApplyResultTitleData and ApplyStoryData; only the
        // keys read afterwards differ.
        base.SetRawValue(raw);
        SetTitleQuaternary(GetValue<string>("billing_useid_error_msg"));
        SetCountSecondary(GetValue<int>("battlemenu_ereainfo_reward"));
        SetItemsSecondary(GetValue<List<System.Object>>("beforeMaxBp"));
    }
}
