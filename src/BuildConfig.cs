/*
 * Holds build-wide settings for the client: save file names, limits, web paths, layout resolution,
 * the enums shared across screens, and string keys or formats picked per build environment. Most
 * key methods switch on UserSession.CurrentEnvironment each time they are called. In every switch,
 * Staging, Release and InReview share one branch, Develop (sometimes joined by other listed
 * environments) has its own, and every other environment falls to the default. Results are never
 * cached, so a change of environment shows up in the next call. The numeric getters and
 * PlatformCode all forward to the same argument-less NumberFormatter.GetNumber call, and since
 * everything is static no setup order is required.
 */
using Elnotec;

public class BuildConfig
{
	/// <summary>
	/// Bare file names with no folder; the location they are joined with is decided by whoever
	/// reads or writes them.
	/// </summary>
	public static readonly string MainSaveFileName = "senbura.sav"; 
	public static readonly string UserSaveFileName = "senbura_usr.sav"; 
	public static readonly string BackupUserSaveFileName = "senbura_backup_usr.sav"; 
	public static readonly string ServerSaveFileName = "senbura_srv.sav"; 
	public static readonly string TokenSaveFileName = "senbura_token.sav"; 
	public static readonly string DataConnectSaveFileName = "senbura_data_connect.sav"; 
	public static readonly string DownloadListFileName = "download_list.save"; 
	public static readonly int RetryLimit = 5; 
	/// <summary>
	/// These two are paths beginning with a slash and no host, unlike the full URLs below, so
	/// callers must supply the host themselves.
	/// </summary>
	public static readonly string TermsOfServicePath = "/webview/tos/legal.html"; 
	public static readonly string MoneyTermsPath = "/webview/tos/shikin.html"; 
	public static readonly string FaqUrl = "http://www.product.example/faq/"; 
	public static readonly string TestFaqUrl = "http://test.product.example/faq/"; 
	public static readonly string HomePageUrl = "http://www.product.example"; 
	/// <summary>
	/// Declared as uint, so comparisons against it are unsigned and it cannot go below zero.
	/// </summary>
	public static readonly uint DefaultRevision = 0u; 
	public static readonly int InitialPage = 1; 
	public static readonly int StartStep = 1; 
	public static readonly int MaxListCount = 10; 
	public static readonly int MaxPartyCount = 6; 
	public static readonly int MaxFriendCount = 5; 

    /// <summary>
    /// Returns a string literal, and C# interns literals, so every call hands back the same string
    /// instance.
    /// </summary>
    public static string PopupDataConfirmKey() { string key = "PopupDataConfirm"; return key;  }

    /// <summary>
    /// This and every other Get...Number method, plus PlatformCode, make the identical
    /// NumberFormatter.GetNumber() call with no arguments, so they differ only by name; each
    /// returns whatever that call yields at that moment.
    /// </summary>
    public static int GetVersionNumber() { return NumberFormatter.GetNumber(); }

    /// <summary>
    /// Example: with CurrentEnvironment set to Develop the result is "cad_ribbon_{0}", which
    /// string.Format fills as "cad_ribbon_3" for 3; the other branches return strings with no {0}
    /// placeholder, so an argument passed to Format is simply not inserted.
    /// </summary>
    public static string RibbonImageFormat() { string format = ""; switch (UserSession.CurrentEnvironment) { case BuildEnvironment.Develop: format = "cad_ribbon_{0}"; break; case BuildEnvironment.Staging: case BuildEnvironment.Release: case BuildEnvironment.InReview: format = "evo_raid_spr"; break; default: format = "はい"; break; } return format;  }

    /// <summary>
    /// Unlike the fields above, these three are not readonly, so any code can reassign them and
    /// every later reader sees the new value.
    /// </summary>
    public static string WebviewPrefabPath = "MenuPrefabs/Webview"; 
	public static string WebviewCommonPrefabPath = "MenuPrefabs/WebviewCommon"; 
	/// <summary>
	/// The layout reference size of 1334 by 750 gives an aspect ratio of about 1.78 to 1; Vector2
	/// is a struct, so reading the field hands out a copy.
	/// </summary>
	public static UnityEngine.Vector2 ReferenceResolution = new UnityEngine.Vector2((float)1334, (float)750); 
	public static readonly string DefaultStoryId = "V0101_HO_0010"; 
	public static readonly uint MaxRankValue = (uint)99; 
	public static readonly uint SpecialItemId = (uint)9001; 

	/// <summary>
	/// The values have gaps (17 jumps to 29, 98 to 1004); casting an unlisted int to this enum
	/// still compiles and runs, and Enum.IsDefined is what tells such a value apart.
	/// </summary>
	public enum ScreenEventId: int {CommonPushBtn = 1, CommonDecisionBtn = 2, CommonCancelBtn = 3, CommonFlick = 4, CommonShowPopup = 5, CommonClosePopup = 6, CommonScroll = 7, CommonPushTab = 8, CommonNg = 9, CommonGetItem = 10, CommonRecoverAPBP = 11, CommonGetPoint = 12, CommonUsePoint = 13, LoginPushStamp = 14, LoginReceiveLetter = 15, LoginCompleteBonus = 16, BattlePushStart = 17, BattleDamageEffect = 29, SkinShipChangedMap = 65, SkinShipGetReward = 66, BattleRaraBonus1 = 97, BattleRaraBonus2 = 98, AwakeAnimStart = 1004, AwakeAnimCircle = 1005, AwakeAnimEnd = 1006, StoryUseLock = 1007, StoryReleaseLock = 1008, GachaAnimStart = 1009, GachaAnimOpenDoor = 1010, GachaAnimFadeInMoon1 = 1011, GachaAnimFadeInMoon2 = 1012, GachaAnimShiningMoon = 1013, GachaAnimEnterCharaShadow = 1014, GachaAnimGlitterTransition = 1015, GachaAnimEnterCrest = 1016, GachaAnimEnterGlitter1 = 1017, GachaAnimEnterGlitter2 = 1018, GachaAnimOutCharaShadow = 1019, GachaAnimTransitionResult = 1020, SkinShipShiningBottle = 1025, SkinShipMoveLightningBall = 1026, SkinShipEnterShiningBottle = 1027, SkinShipEnterAwakeBtn = 1028, SkinShipWaveAwakeBtn = 1029}

	public enum EvolutionState: int {NORMAL = 0, EVOLUTION_POSSIBLE = 1, EVOLVED = 2}

	/// <summary>
	/// Numbering starts at 1, so default(ItemCategory), which is 0, matches no named member;
	/// RarityLevel, MedalRank, BattleMode and QuestCategory share this trait.
	/// </summary>
	public enum ItemCategory: int {Billing = 1, Item = 2, Card = 3, UserExp = 4, CardExp = 5, MainStory = 6, CardStory = 7, EventStory = 8, Still = 9, UserExpRaid = 10, CardExpRaid = 11, ItemRaid = 12, ItemUnionBattle = 13}

	/// <summary>
	/// LENGTH equals the number of colors listed before it, which keeps it usable as a count only
	/// while it stays the last member.
	/// </summary>
	public enum ColorType: int {GRAY = 0, RED = 1, BLUE = 2, GREEN = 3, LENGTH = 4}

	public enum PointType: int {BP = 0, SP = 1}

	/// <summary>
	/// The numbers rise in the listed order, so comparing two rarities with &lt; or &gt; follows
	/// that order, for example SR (4) &gt; R (3).
	/// </summary>
	public enum RarityLevel: int {N = 1, S = 2, R = 3, SR = 4, UR = 5}

	public enum UseReason: int {Gacha = 1, Evolution = 4}

	/// <summary>
	/// The values line up so that MutalFollow (3) equals Follow (1) | Follower (2), though the enum
	/// carries no Flags attribute.
	/// </summary>
	public enum FollowState: int {NotFollowAndFollower = 0, Follow = 1, Follower = 2, MutalFollow = 3}

	public enum MedalRank: int {BRONZE = 1, SILVER = 2, GOLD = 3, GOLDSP = 4}

	public enum BattleMode: int {Normal = 1, PvP = 2, Coop = 3}

	/// <summary>
	/// CantRecieve jumps to 11, so code that walks the values 1 to 3 never reaches it.
	/// </summary>
	public enum AchievementStatus: int {NotAchieved = 1, NotReceiveYet = 2, AlreadyRecieve = 3, CantRecieve = 11}

	public enum QuestCategory: int {Normal = 1, Special = 2, Event = 3}

	public enum SceneId: int {Title = 1, MainMenu = 2, Eventnotice = 4, ADVOda = 5, ADVToyotomi = 6, ADVUesugi = 7, ADVTakeda = 8, ADVSanada = 9, ADVDate = 10, ADVMouri = 11, ADVTokugawa = 12, ADVSkinship = 13, ADVSuckingBlood = 14, ADVUsually = 15, ADVComical = 16, ADVTension = 17, ADVSerious = 18, ADVSad = 19, ADVSweet = 20, ADVPleasure = 21, Battle = 22, RaidBattle = 23}

	public enum WeaponType: int {Knuckle = 1, Sword = 2, Spear = 3}

	/// <summary>
	/// EventStory has the same value as Normal (1) and EventRaid the same as Coop (3), so a switch
	/// cannot hold separate case labels for an alias and its partner (that is a compile error), and
	/// ToString on 1 may print either name.
	/// </summary>
	public enum BattleType: int {Normal = 1, Special = 2, Coop = 3, UnionBattle = 4, EventStory = Normal, EventRaid = Coop}

	public enum BonusType: int {NONE = 0, STATUSUP = 1, ITEMUP = 2, BOTH = 3}

	public enum NoticeCategory: int {Normal = 1, Event = 2, Bug = 3}

	/// <summary>
	/// The codes fall into groups: 1 for success, 101 to 103 for the limit failures, 201 for the
	/// search failure.
	/// </summary>
	public enum FollowResultCode: int {SUCCESS = 1, FOLLOW_LIMIT = 101, FOLLOWER_LIMIT = 102, FOLLOWE_FOLLOWER_LIMIT = 103, SEARCH_FAILED = 201}

	public enum BreakAwayState: int {NONE = 0, BREAK_AWAY = 1, BREAK_AWAY_RELEASE = 2}

	public enum FollowAction: int {None = 0, Follow = 1, FollowRelase = 2, FollowerRelease = 3}

	/// <summary>
	/// As a property, it calls GetNumber again on every read rather than storing the value.
	/// </summary>
	public static int PlatformCode {get{return NumberFormatter.GetNumber();}}

	public static string ColorTagKey () { string key = "blue"; return key; } 

	/// <summary>
	/// A fixed literal that does not depend on any of the numeric getters, so changing one leaves
	/// the other as it was.
	/// </summary>
	public static string AppVersionString () { string version = "1.2.1"; return version; } 

	public static string QuestMasterKey() { string key = ""; switch (UserSession.CurrentEnvironment) { case BuildEnvironment.Develop: key = "count"; break; case BuildEnvironment.Staging: case BuildEnvironment.Release: case BuildEnvironment.InReview: key = "mst_area_mission_id"; break; default: key = "mst_quest"; break; } return key; }

	public static string SkillNameKey() { string key = ""; switch (UserSession.CurrentEnvironment) { case BuildEnvironment.Develop: key = "skillName"; break; case BuildEnvironment.Staging: case BuildEnvironment.Release: case BuildEnvironment.InReview: key = "friend_sort_popup_title"; break; default: key = "form"; break; } return key; }

	public static int GetRevisionNumber() { return NumberFormatter.GetNumber(); }

	public static int GetPatchNumber() { return NumberFormatter.GetNumber(); }

	public static string PvpBattleDataKey() { string key = ""; switch (UserSession.CurrentEnvironment) { case BuildEnvironment.Develop: key = "pvpBattleData"; break; case BuildEnvironment.Staging: case BuildEnvironment.Release: case BuildEnvironment.InReview: key = "]"; break; default: key = "common_symbol_cross"; break; } return key; }

	public static int GetMajorNumber() { return NumberFormatter.GetNumber(); }

	public static string UnitSkillTableKey() { string key = "mst_unit_skill"; return key; }

	/// <summary>
	/// Dev_Stg2 joins Develop here, so it takes the first key rather than the default.
	/// </summary>
	public static string CardDataListKey() { string key = ""; switch (UserSession.CurrentEnvironment) { case BuildEnvironment.Develop: case BuildEnvironment.Dev_Stg2: key = "album_menu_title"; break; case BuildEnvironment.Staging: case BuildEnvironment.Release: case BuildEnvironment.InReview: key = "target_states"; break; default: key = "cardDataList"; break; } return key; }

	public static int GetMinorNumber() { return NumberFormatter.GetNumber(); }

	public static string CacheFolderPath() { string path = ""; switch (UserSession.CurrentEnvironment) { case BuildEnvironment.Develop: path = "Cache/"; break; case BuildEnvironment.Staging: case BuildEnvironment.Release: case BuildEnvironment.InReview: path = "wave_count"; break; default: path = "eventstory_error_story_non"; break; } return path; }

	public static string StatusUnionKey() { string key = ""; switch (UserSession.CurrentEnvironment) { case BuildEnvironment.Develop: key = "status_union"; break; case BuildEnvironment.Staging: case BuildEnvironment.Release: case BuildEnvironment.InReview: key = "chara_name"; break; default: key = "/sound"; break; } return key; }

	public static int GetBuildNumber() { return NumberFormatter.GetNumber(); }

	public static string RaidEventIdKey() { string key = ""; switch (UserSession.CurrentEnvironment) { case BuildEnvironment.Develop: key = "mstEventRaidID"; break; case BuildEnvironment.Staging: case BuildEnvironment.Release: case BuildEnvironment.InReview: key = "_"; break; default: key = "userID"; break; } return key; }

	public static string UserLevelTableKey() { string key = ""; switch (UserSession.CurrentEnvironment) { case BuildEnvironment.Develop: key = "mst_user_level"; break; case BuildEnvironment.Staging: case BuildEnvironment.Release: case BuildEnvironment.InReview: key = "open_key_count"; break; default: key = "skillName"; break; } return key; }

	public static string ProductIdKey() { string key = ""; switch (UserSession.CurrentEnvironment) { case BuildEnvironment.Develop: key = "productID"; break; case BuildEnvironment.Staging: case BuildEnvironment.Release: case BuildEnvironment.InReview: key = "id_token"; break; default: key = "jp.clinks.lib.notification.NotificationManager"; break; } return key; }

	public static int GetSubVersionNumber() { return NumberFormatter.GetNumber(); }

	public static int GetReleaseNumber() { return NumberFormatter.GetNumber(); }

	public static int GetBranchNumber() { return NumberFormatter.GetNumber(); }

	public static int GetEditionNumber() { return NumberFormatter.GetNumber(); }

	/// <summary>
	/// The {0} placeholder sits before the text, so the formatted argument comes out at the front
	/// of the result.
	/// </summary>
	public static string ContributionFormat() { string format = "{0}個人貢献度："; return format; }

	/// <summary>
	/// Five environments go to the first branch, and the default returns that same name, so only
	/// Staging, Release and InReview differ; an environment added later gets the first name unless
	/// it is listed.
	/// </summary>
	public static string BundleKeyName() { string name = ""; switch (UserSession.CurrentEnvironment) { case BuildEnvironment.Develop: case BuildEnvironment.Dev_Stg: case BuildEnvironment.Dev_Stg2: case BuildEnvironment.Check_Script: case BuildEnvironment.Check_Kassen: name = "senburadebug"; break; case BuildEnvironment.Staging: case BuildEnvironment.Release: case BuildEnvironment.InReview: name = "senbura"; break; default: name = "senburadebug"; break; } return name; }

	public static string StaffRollOptionKey() { string key = ""; switch (UserSession.CurrentEnvironment) { case BuildEnvironment.Develop: key = "option_credit_staffroll"; break; case BuildEnvironment.Staging: case BuildEnvironment.Release: case BuildEnvironment.InReview: key = "hp"; break; default: key = "helpTransition"; break; } return key; }

	public static string KeyImageKey() { string key = ""; switch (UserSession.CurrentEnvironment) { case BuildEnvironment.Develop: key = "keyImageName"; break; case BuildEnvironment.Staging: case BuildEnvironment.Release: case BuildEnvironment.InReview: key = "userID"; break; default: key = "back_data"; break; } return key; }

	public static int GetHotfixNumber() { return NumberFormatter.GetNumber(); }

	public static int GetSequenceNumber() { return NumberFormatter.GetNumber(); }

	public static string GachaListKey() { string key = ""; switch (UserSession.CurrentEnvironment) { case BuildEnvironment.Develop: key = "unionGachaList"; break; case BuildEnvironment.Staging: case BuildEnvironment.Release: case BuildEnvironment.InReview: key = "friendUserID"; break; default: key = "[{0}]{1}"; break; } return key; }

	public static int GetSaveNumber() { return NumberFormatter.GetNumber(); }

	public static int GetPlatformNumber() { return NumberFormatter.GetNumber(); }

	/// <summary>
	/// Returns the same literal as the default of RaidEventIdKey and the shared release branch of
	/// KeyImageKey, so callers cannot tell these keys apart by value.
	/// </summary>
	public static string CharaIdKey() { string key = "userID"; return key; }

	public static string UnionLeaderCharaKey() { string key = "union_leader_chara"; return key; }

	public static int GetLocaleNumber() { return NumberFormatter.GetNumber(); }

	public static string PersonalStatusIdKey() { string key = "mst_personal_status_id"; return key; }

	public static string BackgroundPathKey() { string key = ""; switch (UserSession.CurrentEnvironment) { case BuildEnvironment.Develop: key = "Lines/Background"; break; case BuildEnvironment.Staging: case BuildEnvironment.Release: case BuildEnvironment.InReview: key = "id"; break; default: key = "helpCardID"; break; } return key; }

	/// <summary>
	/// D2 pads an integer to at least two digits: 3 gives "img_obi_03", 12 gives "img_obi_12", and
	/// 123 stays "img_obi_123"; a floating-point argument makes D throw a FormatException.
	/// </summary>
	public static string ObiImageFormat() { string format = "img_obi_{0:D2}"; return format; }

	public static string RaidTextNumberFormat() { string format = ""; switch (UserSession.CurrentEnvironment) { case BuildEnvironment.Develop: format = "00"; break; case BuildEnvironment.Staging: case BuildEnvironment.Release: case BuildEnvironment.InReview: format = "raid_text_number_{0}"; break; default: format = "menu_prebox_btn_recieved"; break; } return format; }

	/// <summary>
	/// StressTest and Dev_Stg2 share the Develop branch here, which is a different grouping from
	/// CardDataListKey, so check each method's own case list before adding an environment.
	/// </summary>
	public static string CardRateKey() { string key = ""; switch (UserSession.CurrentEnvironment) { case BuildEnvironment.Develop: case BuildEnvironment.StressTest: case BuildEnvironment.Dev_Stg2: key = "PopupSkinShipParamUpResult"; break; case BuildEnvironment.Staging: case BuildEnvironment.Release: case BuildEnvironment.InReview: key = "card_rate"; break; default: key = "  "; break; } return key; }

	/// <summary>
	/// Like the other switched keys, the result depends on the environment at the moment of the
	/// call, so a value kept from an earlier call can disagree with a fresh one after the
	/// environment changes.
	/// </summary>
	public static string CardIdKey() { string key = ""; switch (UserSession.CurrentEnvironment) { case BuildEnvironment.Develop: key = "userCardID"; break; case BuildEnvironment.Staging: case BuildEnvironment.Release: case BuildEnvironment.InReview: key = "mst_chara_id"; break; default: key = "mstCardID"; break; } return key; }
}
