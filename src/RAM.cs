/// <summary>
/// Length equals the number of kinds, which makes it usable as an array size.
/// </summary>
public enum HelpTextKind
{
    TutorialText,
    Menu,
    BattleMenu,
    Option,
    Tips,
    PushNotification,
    Length
}

/// <summary>
/// SE shares 0 with ENABLE_INDEX_START and VOICE is 2 like ENABLE_INDEX_END, so a loop from start
/// to end inclusive covers all three channels.
/// </summary>
public enum AudioChannel
{
    NONE = -1,
    ENABLE_INDEX_START = 0,
    SE = 0,
    BGM,
    VOICE,
    ENABLE_INDEX_END = 2
}

/// <summary>
/// Num is a count sentinel and not a real file type.
/// </summary>
public enum AssetFileType
{
    Invalid,
    Json,
    AssetBundle,
    Png,
    Tga,
    Txt,
    Wav,
    Mp3,
    TextAsset,
    Csv,
    Num
}

/// <summary>
/// Declaration order sets the numbers, so Normal is 0 and Beginner is 1.
/// </summary>
public enum Difficulty
{
    Normal,
    Beginner,
    Special
}

/// <summary>
/// Length counts the scenes after None; inserting a member renumbers every scene after it.
/// </summary>
public enum SceneId
{
    None = -1,
    LoginBonus,
    MainMenu,
    StoryMenuSelect,
    ArmySelect,
    MainStorySelect,
    MenuCardStorySelect,
    PresentBox,
    SkinShipCardStatus,
    SkinShipTransferPerfume,
    SkinShipEvolutionResult,
    MenuBattleSelect,
    MenuStageBattleSelect,
    NotUse_MenuSpecialBattleSelect,
    MenuPvPBattleSelect,
    MenuPvPBattleConfirm,
    MenuEventBattleSelect,
    MenuStoryCorrelation,
    MenuEventSelect,
    MenuEventStorySelect,
    MenuCoopMain,
    MenuCoopAllReward,
    MenuCoopRaid,
    MenuCoopReward,
    MenuRanking,
    GachaMenu,
    GachaResultAnimation,
    GachaResult,
    UnitEdit,
    CardSelectBase,
    FriendListMenu,
    FriendSearchMenu,
    ProfilePageMenu,
    TestIphone5MainMenu,
    CardStatus,
    MissionBeginner,
    MissionDaily,
    OptionGameOption,
    OptionUserProfile,
    OptionItemList,
    OptionFriend,
    OptionCredit,
    AlbumCharaSelect,
    AlbumCharaCardSelect,
    VoiceManageMenu,
    MainStoryVoiceMenu,
    EventStoryVoiceMenu,
    MenuStillStory,
    MenuMovie,
    MenuEmpty,
    MenuUnionSelect,
    MenuEventAnnounce,
    UnionBattleMainMenu,
    UnionBattleRewardList,
    UnionBattleUnionRewardList,
    Boot,
    Length,
    AfterMT,
    AppraisalButton,
    BackMenu,
    BattleComeback,
    BillingReceiptError,
    CoinShop,
    Cutin,
    Date,
    EventEndingStory,
    EventEpilogue,
    EventFinish,
    EventFinishMenu,
    EventQuest,
    EventRewardTitle,
    EventTop,
    Evolution,
    ExchangeShop,
    FirstRewardList,
    InitMitsubachi,
    ItemExchange,
    ItemResource,
    ItemShop,
    LAYOUT_UNION_BLUR,
    MenuCharacter,
    MenuDuelSelect,
    MenuEventTeamSelect,
    MenuHistory,
    MenuLoveMainSub,
    MenuPK3SurvivalTeamSelect,
    Mission,
    MissionEvent,
    Missions,
    OrganizeEventQuest,
    OrganizePartyTopMenu,
    OrganizeQuest,
    OrganizeUnit,
    PresentHistory,
    Quest,
    Shop,
    SkinshipRecoveryAdvs,
    StillStoryMenuSelect,
    UnionBattleEnding,
    UnionBattleResult,
    UnitEditSelect,
    UnitList,
    BattleMenu = MenuBattleSelect,
    RankingMenu = MenuRanking,
    Ranking = MenuRanking,
    UnionBattleRewardListMenu = UnionBattleRewardList,
    UnionBattleUnionRankingRewardMenu = UnionBattleUnionRewardList,
    UnionBattleHouseSelectMenu = MenuUnionSelect,
    UnionSelect = MenuUnionSelect,
    EventAnnounce = MenuEventAnnounce,
    MoviePlayer = MenuMovie,
    StillStory = MenuStillStory,
    GachaBannerView = GachaMenu,
    EventStory = MenuEventStorySelect,
    EventBattle = MenuEventBattleSelect,
    FriendList = FriendListMenu,
    FriendSearch = FriendSearchMenu,
    Present = PresentBox
}

/// <summary>
/// Members are lower case, likely so a script token can be parsed straight by name.
/// </summary>
public enum ScriptCommand
{
    text,
    text_config_new,
    text_config_set,
    speak_chara,
    voice,
    chara_new,
    chara_show,
    chara_hide,
    bg_new,
    bg_show,
    still_new,
    cg_show,
    play_bgm,
    play_se,
    stop_se,
    item_new,
    item_show,
    item_hide,
    quake,
    vibration,
    flash,
    fade_in,
    fade_out,
    emotion_show,
    get_up,
    fell_down,
    crash,
    scene_change,
    effect,
    scene_disc,
    balloon_active,
    wait,
    sepia_on,
    sepia_off,
    show_title
}
