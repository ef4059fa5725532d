/// <summary>
/// Prefab names of the popups, under PopupManager's "PopupPrefabs/" folder.
/// </summary>
public static class PopupPath
{
	/// <summary>
	/// Each value is "Popup" plus the constant's own name, except MessageSelect. Being consts, the
	/// values are compiled into their callers, so changing one means rebuilding the code that uses
	/// it.
	/// </summary>
	public const string ADVReward = "PopupADVReward";
	public const string AreaDetail = "PopupAreaDetail";
	public const string AutoUnitEdit = "PopupAutoUnitEdit";
	public const string BattleMenu = "PopupBattleMenu";
	public const string BattleMissionDic = "PopupBattleMissionDic";
	public const string BattleRetireConf = "PopupBattleRetireConf";
	public const string CommonConfirmMessage = "PopupCommonConfirmMessage";
	public const string DataConfirm = "PopupDataConfirm";
	public const string FriendListSort = "PopupFriendListSort";
	public const string GachaDisChargeDetail = "PopupGachaDisChargeDetail";
	public const string GachaDisChargeList = "PopupGachaDisChargeList";
	public const string GachaUnionChange = "PopupGachaUnionChange";
	public const string GameOption = "PopupGameOption";
	public const string LackCube = "PopupLackCube";
	/// <summary>
	/// MessageSelect and MultiSelect hold the same name, so both load the one PopupMultiSelect
	/// prefab.
	/// </summary>
	public const string MessageSelect = "PopupMultiSelect";
	public const string MultiSelect = "PopupMultiSelect";
	public const string OptionSns = "PopupOptionSns";
	public const string PresentFilter = "PopupPresentFilter";
	public const string RaidHelpSelect = "PopupRaidHelpSelect";
	public const string Recovery = "PopupRecovery";
	public const string ShopAgeCheck = "PopupShopAgeCheck";
	public const string ShopStoneBreakDown = "PopupShopStoneBreakDown";
	public const string SkinShipBreakAwayList = "PopupSkinShipBreakAwayList";
	public const string SkinShipParamUpResult = "PopupSkinShipParamUpResult";
	public const string SkinShipReleaseStoryList = "PopupSkinShipReleaseStoryList";
	public const string TermsOfService = "PopupTermsOfService";
	public const string UnlockStory = "PopupUnlockStory";
	public const string UserRegist = "PopupUserRegist";
}
