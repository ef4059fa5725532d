/*
 * Turns one raw data record into an achievement reward for a rank range. The object constructor
 * passes the record to the DataReader base, and LoadRawValue fills the properties from named keys.
 * Every property except Reward has a private setter, so it can change only through that loading
 * step. Reward stays writable through its own setter or through any of the three Set methods. The
 * remaining methods return the stored fields without any change.
 */
using System.Diagnostics;
using System.Collections.Generic;

public class AchievementRankReward : DataReader
{
    /// <summary>
    /// Each backing field is hidden from the debugger, so a watch window shows only the matching
    /// property.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private uint statusFlag;
    public uint StatusFlag {
        get {
            return statusFlag;
        }
        private set {
            statusFlag = value;
        }
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ulong primaryValue;
    public ulong PrimaryValue {
        get {
            return primaryValue;
        }
        private set {
            primaryValue = value;
        }
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private ulong secondaryValue;
    public ulong SecondaryValue {
        get {
            return secondaryValue;
        }
        private set {
            secondaryValue = value;
        }
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string displayText;
    public string DisplayText {
        get {
            return displayText;
        }
        private set {
            displayText = value;
        }
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private BuildConfig.AchievementStatus reward;
    public BuildConfig.AchievementStatus Reward {
        get {
            return reward;
        }
        set {
            reward = value;
        }
    }
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private List<RewardPresentEntry> items;
    public List<RewardPresentEntry> Items {
        get {
            return items;
        }
        private set {
            items = value;
        }
    }
    public AchievementRankReward(object data) : base(data) { }
    public AchievementRankReward() { }
    /// <summary>
    /// SetRewardCopy, SetReward and SetRewardAlt act the same way: each writes the reward field
    /// directly.
    /// </summary>
    public void SetRewardCopy(BuildConfig.AchievementStatus value) {
        reward = value;
    }
    public void SetReward(BuildConfig.AchievementStatus value) {
        reward = value;
    }
    public void SetRewardAlt(BuildConfig.AchievementStatus value) {
        reward = value;
    }
    public override void LoadRawValue(object data) {
        base.LoadRawValue(data);
        // The property names do not match the keys. StatusFlag comes from "achieve_id", and
        // PrimaryValue and SecondaryValue come from "start_rank" and "end_rank".
        StatusFlag = this.GetValue<uint>("achieve_id");
        PrimaryValue = this.GetValue<ulong>("start_rank");
        SecondaryValue = this.GetValue<ulong>("end_rank");
        // If both keys are present, "rankText" is used. If neither is present, DisplayText keeps
        // its earlier value, which is null on a new instance.
        if (HasDataKey("rankText"))
        {
            DisplayText = this.GetValue<string>("rankText");
        }
        else if (HasDataKey("border_text"))
        {
            DisplayText = this.GetValue<string>("border_text");
        }
        Reward = this.GetValue<BuildConfig.AchievementStatus>("receive_type");
        Items = this.GetObjectList<RewardPresentEntry>("presentList", null);
    }
    /// <summary>
    /// The list getters return the same instance that Items holds, whatever their names say. A
    /// change made through one of them shows through all the others.
    /// </summary>
    public ulong GetPrimaryValueView() {
        return primaryValue;
    }
    public List<RewardPresentEntry> GetItems() {
        return items;
    }
    public ulong GetPrimaryValue() {
        return primaryValue;
    }
    public List<RewardPresentEntry> GetItemsSnapshot() {
        return items;
    }
    public List<RewardPresentEntry> GetItemsCopy() {
        return items;
    }
    public ulong GetSecondaryValueCopy() {
        return secondaryValue;
    }
    public string GetDisplayText() {
        return displayText;
    }
    public ulong GetPrimaryValueSnapshot() {
        return primaryValue;
    }
    public ulong GetPrimaryValueCopy() {
        return primaryValue;
    }
    public List<RewardPresentEntry> GetItemsView() {
        return items;
    }
    public List<RewardPresentEntry> GetItemsReadOnly() {
        return items;
    }
    public ulong GetSecondaryValue() {
        return secondaryValue;
    }
    public ulong GetSecondaryValueView() {
        return secondaryValue;
    }
}
