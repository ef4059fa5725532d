// The start (the engine's part): the scene table. For each scene name the code loads, the root objects and their
// components (classes resolved by name at run time, so the host builds whatever of src/ is in the build), the
// settings a scene object would carry, the singletons on one persistent root, and the menu prefab names whose
// class is named otherwise.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using Object = UnityEngine.Object;
using Text = UnityEngine.UI.Text;

namespace Host
{
    public static class Scenes
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        public static readonly Assembly Game = Load();
        static Assembly Load() { try { return Assembly.Load("Assembly-CSharp"); } catch (IOException) { return null; } }
        /// <summary>A project class by name (global namespace), or null when it is not in the build.</summary>
        public static Type Find(string name) => Game?.GetType(name);

        /// <summary>What a scene lacked (classes not in the build, scenes without a BaseScene, menus without a class).</summary>
        public static readonly List<string> Reports = new();
        static void Report(string s) { if (Reports.Contains(s)) return; Reports.Add(s); Console.Error.WriteLine("[host] " + s); }

        // scene -> classes of its root objects; "<scene>Scene" (the scene's BaseScene) is added when it exists
        static readonly (string scene, string[] roots)[] Table =
        {
            ("Startup", new[] { "Startup" }),
            ("Boot", new[] { "Boot", "DebugMenu" }),
            ("Splash", new[] { "Splash" }),
            ("Title", new[] { "TitleMenu" }),
            ("Blank", new[] { "BlankScene" }),
            ("MainMenu", new string[0]),
            ("MainMenu_iPhone5", new[] { "MainMenuScene_iphone5" }),
            ("Story", new string[0]),
            ("Battle", new[] { "BattleManager", "BattleCutInManager", "BattleDataFactory", "BattleLobbyCameraManager" }),
            ("Download", new string[0]),
            ("MenuBattle", new[] { "TestBattle" }),
        };
        // found by FindObjectOfType (CommonBehaviour<T>.Access, SingletonMonoBehaviour<T>.Instance) and kept across loads
        static readonly string[] Singletons = { "UnitySceneManager", "ScreenManager", "PopupManager", "CommonUI", "SoundManager",
            "InputManager", "TutorialManager", "WebviewManager", "LocalPushManager", "NativeAttachManager", "ResourceManager", "MainManager", "CommonObjectSingleton" };
        // menu prefab names (UnitySceneManager.MenuResourceNameTable) whose class is neither the name nor name+"Menu"
        static readonly Dictionary<string, string> MenuClasses = new()
        {
            ["MenuCardStorySelect"] = "MenuCardStory", ["MenuEventStorySelect"] = "MenuEventStory", ["MenuCoopAllReward"] = "MenuCoopOverallReward",
            ["BeginnerMissionMenu"] = "MissionMenuBeginner", ["VoiceManageMenu"] = "VoiceMangeMenu", ["MenuEventAnnounce"] = "EventAnnounce",
            ["MainMenu_iphone5_tuujou"] = "MainMenu",
            ["DailyMissionMenu"] = "MissionMenuDaily",
        };

        static Options options;
        static GameObject persistent;

        /// <summary>Applies the settings to the engine stand-in and installs the scene table and the menu prefab names.</summary>
        public static void Install(Options o)
        {
            options = o;
            Engine.ServerBaseUrl = o.Server;
            Engine.DataFolder = o.Data;
            Directory.CreateDirectory(o.Data);
            Engine.Platform = o.Platform;
            Engine.DebugBuild = o.Debug;
            Engine.BuildScenes.Clear();
            Engine.BuildScenes.AddRange(Table.Select(s => s.scene));
            Engine.SceneTable = Build;
            Engine.LivePart = (t, name) => !OwnObject(t) && !PrefabField(name);   // a prefab's parts are its children, as in a scene
            Engine.PrefabBuilt = Parts;
            Engine.ArtPath = path => path.StartsWith("download/") && !path.StartsWith("download/stand/") && !path.StartsWith("download/scenario/");   // the loaders' pictures; stand/ holds character prefabs, scenario/ texts
            if (Find("StoryChara") is Type chara) Engine.PrefabAliases["st_00101"] = chara;   // the default character picture (stand/st_00101), blank
            if (Find("CutInSkillSetting") is Type skillEff) Engine.PrefabAliases["download/battle_effect/ef_battle_cardskill_*"] = skillEff;   // a card skill's effect, blank
            Engine.PrefabAliases["download/battle_effect/Battle/Effect/*"] = typeof(GameObject);   // the attack effects, blank
            Engine.OwnObjectPart = (c, name) => name == "m_ButtonGroup" && Find("PopupBase")?.IsInstanceOfType(c) == true;   // a popup's buttons report to the group on its root
            if (Game == null) { Report("Assembly-CSharp is not there"); return; }
            foreach (var name in Static<string[]>("UnitySceneManager", "MenuResourceNameTable") ?? new string[0])
            {
                if (name == null || Menu(name) != null) continue;
                var type = Menu(name + "Menu") ?? (MenuClasses.TryGetValue(name, out var c) ? Menu(c) : null);
                if (type != null) Engine.PrefabAliases[name] = type; else Report("menu prefab " + name + ": no BaseMenu class for it");
            }
        }

        /// <summary>The start: scene "Startup", and its first frame.</summary>
        public static void Start()
        {
            SceneManager.LoadScene("Startup");
            Engine.Step();
        }

        static Type Menu(string name) { var t = Find(name); return t != null && Find("BaseMenu")?.IsAssignableFrom(t) == true ? t : null; }
        static T Static<T>(string type, string field) where T : class =>
            Find(type)?.GetField(field, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)?.GetValue(null) as T;

        static IEnumerable<GameObject> Build(string scene)
        {
            var roots = new List<GameObject>();
            var entry = Table.FirstOrDefault(s => s.scene == scene);
            if (entry.scene == null) { Report("scene " + scene + ": not in the scene table"); return roots; }
            Persistent();   // the singletons (Startup's review check may show the connection alert)
            foreach (var name in entry.roots)
                if (Find(name) is Type t) roots.Add(Place(t, name).gameObject);
                else Report("scene " + scene + ": class " + name + " is not in the build");
            var own = Find(scene + "Scene");
            if (own != null && !entry.roots.Contains(own.Name)) roots.Add(Place(own, own.Name).gameObject);
            var baseScene = Find("BaseScene");
            if (Static<string[]>("UnitySceneManager", "SceneResourceNameTable")?.Contains(scene) == true
                && (baseScene == null || !roots.Any(r => r.GetComponent(baseScene) != null)))
                Report("scene " + scene + ": no BaseScene in it, so UnitySceneManager.LoadScene waits for one");
            return roots;
        }

        // the singletons, on one root kept across loads; made by the first scene that needs them, reused after
        static void Persistent()
        {
            if (persistent) return;
            persistent = new GameObject("Managers");
            Object.DontDestroyOnLoad(persistent);
            persistent.SetActive(false);
            foreach (var name in Singletons)
                if (Find(name) is Type t) { var c = Add(persistent.transform, t, name, 1); if (name == "CommonUI") Buttons(c, "m_ButtonGroup", "Back", "Top", "StonePlus", "BPPlus", "SPPlus"); }
                else Report("singleton " + name + " is not in the build");
            persistent.SetActive(true);
            // BillingManager makes its own hidden singleton in its static constructor (Unity runs it on loading the script)
            if (Find("BillingManager") is Type billing) System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(billing.TypeHandle);
        }

        // a root object with its component, woken (Awake, OnEnable) once its fields hold what the scene would give them
        static Component Place(Type type, string name)
        {
            var c = Add(null, type, name, 0);
            if (name == "Startup") Set(c, "serverCd", v => Enum.Parse(v, options.Env, true));
            if (name == "TitleMenu") c.GetComponentInChildren<Animator>(true)?.Play("Title");   // its controller's default state
            if (name == "Splash") Set(c, "m_SplashSprites", _ => new[] { "Splash1", "Splash2" }.Select(n => (Sprite)Engine.Placeholder(typeof(Sprite), n)).ToArray());
            c.gameObject.SetActive(true);
            return c;
        }

        static Component Add(Transform parent, Type type, string name, int depth)
        {
            var go = new GameObject(name);
            if (parent == null) go.SetActive(false); else go.transform.SetParent(parent, false);
            var c = go.AddComponent(type);
            Wire(c, depth);
            return c;
        }

        // a scene object's project components live in the scene (children); prefab fields (…Prefab, …Org) and the
        // engine fields are left to Engine.Fill (templates and blank placeholders)
        static void Wire(Component c, int depth)
        {
            for (var t = c.GetType(); depth < 3 && t != null && t.Assembly == Game; t = t.BaseType)
                foreach (var f in t.GetFields(Fields))
                    if (!f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !f.IsDefined(typeof(NonSerializedAttribute))
                        && f.FieldType.Assembly == Game && typeof(Component).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract
                        && !OwnObject(f.FieldType) && f.GetValue(c) as Object == null && !PrefabField(f.Name))
                        f.SetValue(c, Add(c.transform, f.FieldType, f.Name, depth + 1));
            Engine.Fill(c);
            if (PrefabParts.ContainsKey(c.GetType().Name)) Parts(c);   // a scene object's layout as a prefab's
        }
        static bool PrefabField(string name) => Regex.IsMatch(name, "Prefab|Org|Template|Original", RegexOptions.IgnoreCase);
        // a singleton, a menu or a scene stands on its own: never a child made for a field
        static bool OwnObject(Type t)
        {
            for (; t != null; t = t.BaseType)
                if (t.Name is "CommonBehaviour`1" or "SingletonMonoBehaviour`1" or "BaseMenu" or "BaseScene") return true;
            return false;
        }

        // what a prefab holds beyond its fields: (field whose object holds the parts, "" = the root; part; count; count -1:
        // the part on that object itself). A part "Text" or "Image" fills the array field of that name; MenuButtonContents and
        // ToggleContents are numbered in order; "Range" is a slider's maximum; "Handle" a slider's handle
        static readonly Dictionary<string, (string under, string part, int count)[]> PrefabParts = new()
        {
            ["PopupOptionMain"] = new[] { ("", "MenuButtonContents", 17), ("m_Texts", "Text", 16) },
            ["PopupOptionSns"] = new[] { ("", "MenuButtonContents", 4), ("m_Texts", "Text", 2), ("m_ContentsNoReward", "TextChild", 0) },   // close, Twitter, LINE, OK; the no-reward view's text
            ["OptionSnsContents"] = new[] { ("m_Texts", "Text", 2) },
            ["OptionGameOption"] = new[] { ("m_TrnsPrmParts", "RectTransform", 3), ("m_TrnsOnOffParts", "RectTransform", 3), ("m_ToggleGroupContents", "ToggleContents", 4), ("m_Texts", "Text", 10) },
            ["PopupGameOption"] = new[] { ("", "MenuButtonContents", 2), ("m_SoundSliders", "[GameOptionParameterSlider", 3), ("m_TextSpeedToggle", "ToggleContents", 3) },
            ["GameOptionParameterSlider"] = new[] { ("", "RectTransform", 0), ("m_Slider", "Range", 100) },
            ["GameOptionOnOffSlider"] = new[] { ("", "RectTransform", 0), ("m_Texts", "Text", 2) },
            ["UtilSlider"] = new[] { ("", "Handle", 1) },
            ["Debug_AdvCheck"] = new[] { ("m_DropDown", "RectTransform", -1), ("m_DropDown", "Caption", 1) },   // the scenario list: a UI object with its caption
            ["FriendProfilePageUI"] = new[] { ("m_BtnImgs", "Image", 3), ("m_Labels", "Text", 3) },
            ["FriendListMenu"] = new[] { ("m_FriendListRectItem", "FriendListItem", -1) },   // the row template carries its row
            ["MainMenu"] = new[] { ("m_MainMenuGroup", "MenuButtonContents", 4), ("m_InfoButtonGroup", "MenuButtonContents", 6) },   // story, gacha, skinship, battle; edit, option, present, mission, news, correlation
            ["StoryMenuSelect"] = new[] { ("m_StoryMenuGroup", "MenuButtonContents", 4) },   // main, card, event, still
            ["ArmySelect"] = new[] { ("m_ArmyGroup", "MenuButtonContents", 6), ("m_ChapterNums", "Text", 6), ("m_ProgressNums", "Text", 6) },   // a button, chapter count and progress per army
            ["PersonalMapMenu"] = new[] { ("m_TextLbls", "Text", 5), ("m_CategoryBtnImgs", "Image", 5), ("m_CategoryButtons", "GameObject", 5) },   // the radar's five categories
            ["PersonalParameterCategory"] = new[] { ("m_ValueTexts", "Text", 5) },
            ["PersonalCategoryWindow"] = new[] { ("m_LineTexts", "Text", 3), ("m_DifferenceMarks", "GameObject", 3) },   // a category's status lines
            ["MainStorySelect"] = new[] { ("m_ArmyPage", "RectTransform", 6), ("m_ArmyPageGridRoot", "=m_ArmyPage", 0) },   // a page per army (the army select's six buttons): the paging grid's children
            ["StorySelectItem"] = new[] { ("", "Fill", 0), ("m_LockSwitch", "Switch", 3) },   // deeper than the fill depth; a button per lock type
            ["PopupMultiSelect"] = new[] { ("m_NoButton", "MenuButtonContents", -1), ("m_YesButton", "MenuButtonContents", -1), ("m_YesButton", "Num", 1) },   // the no/yes buttons, numbered 0/1
            ["GachaMenu"] = new[] { ("m_ButtonContent", "GachaGroupBtn", -1) },   // a gacha tab
            ["GachaResultAnimation"] = new[] { ("m_GachaResultAnimator", "On:normal>Result,rare>Result,srare>Result,ultra>Result,multi>10Ren_Trantision,multi_next>10Ren_Trantision,multi_start>10Ren_Result", 0) },   // the reveal: a rarity bool to the first card's result, the next card's trigger to the transition, its start to its result
            ["ItemListCreator"] = new[] { ("m_ScrollRect", "UtilScrollRectEx", -1) },
            ["CardStatus"] = new[] { ("m_PersonalmapNameLbls", "Text", 5) },   // the radar's axis names   // the list's scroll view is the extended one
            ["MenuCoopMain"] = new[] { ("m_QuestButtonSprites", "Sprite", 2), ("m_StoryButtonSprites", "Sprite", 2), ("m_QuestButton", "Look", 0), ("m_StoryButton", "Look", 0) },   // open / closed button looks
            ["UtilImageBlink"] = new[] { ("", "Look", 0) },   // blinks its own image
            ["StageSelectItem"] = new[] { ("", "+LayoutElement", 0) },   // a stage row's height
            ["MissionMenuBeginner"] = new[] { ("m_ItemRoot", "MissionItemBeginner", 3) },   // the prebuilt mission rows
            ["StoryComBack"] = new[] { ("m_Image1", "UtilObjectMove", -1), ("m_Image2", "UtilObjectMove", -1) },   // the two background images move (shake, pan)
            ["StoryChara"] = new[] { ("m_FormList", "[CharaFace", 1) },   // a character picture's forms
            ["CharaFace"] = new[] { ("", "RectTransform", 0) },   // a form is a UI object
            ["UIPositionRoll"] = new[] { ("m_PositionObjects", "[RectTransform", 5), ("m_MoveObjects", "Rects:AlbumCharaItem", 5) },   // the album roll's five slots and the pictures moved through them
            ["PopupCharaFilter"] = new[] { ("m_UnionButton", "^m_ArmyButtonGroup", 0), ("m_UnionButtonParent", "^m_ArmyButtonGroup", 0), ("m_UnionButton", "SwitchObject", -1) },   // the army switches ("all" first) inside their group
            ["PopupPresentFilter"] = new[] { ("m_TypeButton", "^m_TypeButtonGroup", 0), ("m_TypeButtonParent", "^m_TypeButtonGroup", 0), ("m_TypeButton", "SwitchObject", -1) },   // the type switches ("all" first) inside their group
            ["PopupCardFilter"] = new[] { ("m_UnionButton", "^m_ArmyButtonGroup", 0), ("m_UnionButtonParent", "^m_ArmyButtonGroup", 0), ("m_UnionButton", "SwitchObject", -1), ("m_ElementButtonGroup", "SwitchObject", 5) },   // the army switches; element switches ("all" first, then elements 1-4, as ResetFilterFlags counts them)
            ["PopupAutoUnitEdit"] = new[] { ("m_UnionButton", "^m_ArmyButtonGroup", 0), ("m_UnionButtonParent", "^m_ArmyButtonGroup", 0), ("m_UnionButton", "SwitchObject", -1) },   // the same army switches
            ["UnitEdit"] = new[] { ("m_UnitPage", "Page", 5) },   // five deck pages; those past the deck count are hidden
            ["MenuCoopReward"] = new[] { ("m_Toggle", "ToggleContents", 2) },   // ranking / point tabs
            ["MenuRankingSortItem"] = new[] { ("m_ButtonImages", "Sprite", 2) },   // selected / not selected
            ["MenuUnionSelect"] = new[] { ("m_PageGridLayout", "Reset", 0) },   // the paging grid's centering time
            ["PopupEventRule"] = new[] { ("m_PagingGrid", "Reset", 0) },   // the rule pages' paging grid: its centering time
            ["DownloadMenu"] = new[] { ("m_TipsPage", "Reset", 0) },   // the tips' paging grid: its centering time
            ["MenuUnionBattleRewardList"] = new[] { ("m_ItemListCreators", "[ItemListCreator", 3), ("m_Toggle", "ToggleContents", 3), ("m_Toggle", "Label", 0) },   // ranking / first half / latter half
            ["UnionBattleUnionRewardMenu"] = new[] { ("m_ToggleGroup", "ToggleContents", 2) },   // win / lose
            ["MenuRewardListItem"] = new[] { ("m_ButtonSprites", "Sprite", 3) },   // not achieved / receive / received
            ["MenuRewardRankingListItem"] = new[] { ("m_ButtonSprites", "Sprite", 3) },
            ["MenuCoopRaid"] = new[] { ("m_BossElementImages", "Sprite", 3), ("m_BossImage", "Image", 2), ("m_BossEffect", "[Animator", 2) },   // element icons, boss pictures, the normal/special boss effects
            ["MenuPvPBattleSelect"] = new[] { ("m_EnemyParent", "=m_EnemyButtonGroup", 0) },   // the opponent rows are the button group's children
            ["PvPCardGroup"] = new[] { ("m_CardSlots", "GameObject", 5) },   // the five card slots
            ["PvPCardDrum"] = new[] { ("m_Button", "MenuButtonContents", 2) },   // button 1 turns the drum left (the buttons report the page shift)
            ["MenuPvPBattleConfirm"] = new[] { ("m_EfectP", "GameObject", 2), ("m_EfectE", "GameObject", 2), ("m_MenuButtonGroup", "MenuButtonContents", 2) },   // each side's circle and drum effects; start, menu
            ["SkinShipCardStatusMenu"] = new[] { ("m_PersonalMapAwakeAnim", "Play:PersonalMAP", 0) },   // the awake animation's last state
            ["SkinShipTransferPerfumeMenu"] = new[] { ("m_TransferPefumeItems", "[SkinShipTransferPerfumeItem", 4), ("m_MixAnim", "Play:Interact_02", 0), ("m_SkinShipButton", "Button", -1) },   // the four perfume categories; the mix animation's last state
            ["SkinShipTransferPerfumeItem"] = new[] { ("m_Digits", "Image", 3) },   // a count's three digits
            ["MenuCardStory"] = new[] { ("m_List", "^m_ButtonGroup", 0) },   // the story rows are the button group's buttons
            ["MenuEventStory"] = new[] { ("m_List", "^m_ButtonGroup", 0) },
            ["MenuEventSelect"] = new[] { ("m_Texts", "Text", 3) },
            ["MenuStillStoryItem"] = new[] { ("m_Canvas", "RectTransform", -1) },   // the still's frame is a UI object
            ["PopupStillFilter"] = new[] { ("m_UnionButtonParent", "^m_ArmyButtonGroup", 0), ("m_UnionButton", "^m_UnionButtonParent", 0), ("m_UnionButton", "SwitchObject", -1),
                ("m_TypeButtonGroup", "SwitchObject", 4), ("m_TextsKind", "Text", 6), ("m_TextsPopupButton", "Text", 2) },   // army switches (one per union), kind switches [all, story, awakening, other]
            ["FilterButtonItem"] = new[] { ("m_Text", "Text", 1) },
            ["PopupSelectPeriod"] = new[] { ("m_Item", "^m_ItemButtonGroup", 0), ("m_Item", "SwitchObject", -1), ("m_Item", "Text", -1), ("m_Item", "MenuButtonContents", 1), ("m_BtnTexts", "Text", 2) },   // a period switch under the item group
            ["EventStoryBannerList"] = new[] { ("m_PageItemNum", "#", 6), ("m_Grids", "[RectTransform", 2) },   // banners per page, the two page grids
            ["GachaDisChargeRareTypeListItem"] = new[] { ("m_RareRateLbl", "Text", 5) },   // a rate label per rarity (1-5)
            ["GachaDecisionDisChargeRareTypeListItem"] = new[] { ("m_DecisionRareTypeLbls.m_RareNameLbls", "Text", 5), ("m_DecisionRareTypeLbls.m_RareValueLbls", "Text", 5),
                ("m_RareTypeLbls.m_RareNameLbls", "Text", 5), ("m_RareTypeLbls.m_RareValueLbls", "Text", 5) },   // guaranteed and normal rarity names and rates (1-5)
            ["PopupAreaDetail"] = new[] { ("m_MissionText", "Text", 3), ("m_MissionImage", "Image", 3), ("m_SubTitleText", "Text", 3) },
            ["CutInChild"] = new[] { ("", "+Animator", 0), ("CharaParents", "GameObject", 2), ("CharaImgs", "Image", 2) },   // a cut-in piece plays on its animator; a place and image per character (two at most: the double attack)
            ["CutInSkillSetting"] = new[] { ("", "CutInChild", -1), ("m_DamageHitTimes", "#", 1) },   // a skill effect is a cut-in piece; one hit
            ["BattleCutInPlayerAttack"] = new[] { ("m_MoveObj", "RectTransform", -1) }, ["BattleCutInEnemyAttack"] = new[] { ("m_MoveObj", "RectTransform", -1) },   // the attack cut-ins slide a UI object
            ["BattleUI"] = new[] { ("hpScoreIconEnemy_Obj", "[BattleUI+HpScoreIcon", 4) },   // the four enemy HP icons
            ["BattleCutInManager"] = new[] { ("", "*BattleCutInHeal", 1), ("", "*BattleCutInLose", 1), ("", "*BattleCutInWin", 1), ("", "*BattleCutInAllWin", 1),
                ("", "*BattleCutInPlayerAttack", 1), ("", "*BattleCutInEnemyAttack", 1), ("", "*BattleCutInPlayerSkill", 1), ("", "*BattleCutInDoubleAttack", 1), ("", "*BattleCutInUnitSkill", 1) },   // the battle's cut-ins
        };
        // (owner class, field, row class to add): templates laid out by RectTransform, as every UI object is
        static readonly (string type, string field, string row)[] PrefabRows = { ("PopupNews", "m_NewsItem", "PopupNewsItem"), ("MenuBannerList", "m_BannerPrefab", "Image"), ("PopupAreaDetail", "m_Item", "RewardItem"), ("PopupHelpSelect", "m_HelperPref", "HelpSelectItem"), ("MenuPvPBattleSelect", "m_EnemyItem", "MenuButtonContents"), ("PvPConfirmContent", "m_CardOrigin", "Button"), ("PvPConfirmContent", "m_CardOrigin", "UtilLongPress"), ("PopupGachaConsumeConfirm", "m_FlameImagePattern", "RawImage"), ("GachaResultStatus", "m_CardInfo", "Button"), ("PopupGachaDisChargeDetail", "m_CardInfoPrefabObj", "Button"), ("PopupADVReward", "m_Item", "RewardItem"), ("MenuCoopReward", "m_PointListItem", "MenuRewardListItem"), ("MenuCoopOverallReward", "m_ListItem", "MenuRewardListItem"), ("MenuCoopReward", "m_RankingListItem", "MenuRewardRankingListItem"), ("MenuRewardRankingListItem", "m_RewardItem", "RewardItem"), ("MenuRanking", "m_ListItem", "MenuRankingItem"), ("PopupRankingSort", "m_ItemObj", "MenuRankingSortItem"), ("MenuUnionBattleRewardList", "m_rctRewardRankingItem", "MenuRewardRankingListItem"), ("MenuUnionBattleRewardList", "m_rctRewardItem", "MenuRewardListItem"), ("UnionBattleUnionRewardMenu", "m_UnionWinRewardItem", "MenuRewardRankingListItem"), ("UnionBattleUnionRewardMenu", "m_UnionLoseRewardItem", "MenuRewardRankingListItem"), ("CardStatus", "m_PrefabCardInfo", "CardInfo"), ("CharaCardList", "m_CardPrefab", "Button"), ("CardStatus", "m_PrefabCardInfo", "Button"), ("CardStatus", "m_PrefabCardZoomTapGuard", "Button"), ("SkinShipEvolutionResult", "m_CardInfoPrefabObj", "Button"), ("BattleCutInHeal", "m_CutInEnemyApperPref", "CutInChild"), ("BattleCutInLose", "m_CutInLosePref", "CutInChild"), ("BattleCutInAllWin", "m_CutInWinPref", "CutInChild"), ("BattleCutInWin", "m_CutInWinPref", "CutInChild"), ("MenuCardStory", "m_ListItem", "MenuCardStoryItem"), ("MenuEventStory", "m_ListItem", "MenuEventStoryItem") };
        // a UI prefab's objects that carry project components are laid out by RectTransform (children and referenced templates)
        static void Ui(GameObject go, HashSet<GameObject> seen)
        {
            if (go == null || !seen.Add(go)) return;
            var own = go.GetComponents<Component>().Where(x => x.GetType().Assembly == Game).ToArray();
            if (own.Length > 0 && !(go.transform is RectTransform)) go.AddComponent<RectTransform>();
            if (go.GetComponent<UnityEngine.UI.ScrollRect>() is UnityEngine.UI.ScrollRect sr && sr.content == null)   // a scroll view always has its content
                sr.content = Engine.Part(go.transform, "Content").AddComponent<RectTransform>();
            foreach (Transform child in go.transform) Ui(child.gameObject, seen);
            foreach (var x in own)
                for (var t = x.GetType(); t != null && t.Assembly == Game; t = t.BaseType)
                    foreach (var f in t.GetFields(Fields))
                        if (f.GetValue(x) is Object o && o) Ui(o as GameObject ?? (o as Component)?.gameObject, seen);
                        else if (f.GetValue(x) is Array a && f.FieldType.GetElementType() is Type et && et.IsDefined(typeof(SerializableAttribute), false) && et.IsClass && et.Assembly == Game)
                            for (int i = 0; i < a.Length; i++) a.SetValue(a.GetValue(i) ?? Activator.CreateInstance(et), i);   // the engine keeps no null in a serialized array
        }
        static void Rows(Component c)
        {
            Ui(c.gameObject, new HashSet<GameObject>());
            foreach (var comp in c.GetComponentsInChildren<Component>(true))
            {
                foreach (var r in PrefabRows.Where(r => r.type == comp.GetType().Name))
                    if ((Field(comp, r.field) as GameObject ?? (Field(comp, r.field) as Component)?.gameObject) is GameObject row)
                    { row.AddComponent<RectTransform>(); if (Find(r.row) is Type rt) { var x = row.AddComponent(rt); Engine.Fill(x); if (PrefabParts.ContainsKey(rt.Name) || PrefabRows.Any(p => p.type == rt.Name)) Parts(x); } else row.AddComponent(typeof(UnityEngine.UI.Image).Assembly.GetType("UnityEngine.UI." + r.row)); }
                // a project component added by [RequireComponent] has its own prefab fields; a list's ScrollRect scrolls its m_ContentRect
                foreach (RequireComponent rc in comp.GetType().GetCustomAttributes(typeof(RequireComponent), true))
                    foreach (var t in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                        if (t != null && t.Assembly == Game && comp.GetComponent(t) is Component req)
                        {
                            Engine.Fill(req);
                            if (Field(req, "m_ScrollRect") is UnityEngine.UI.ScrollRect sr && sr.content == null) sr.content = Field(req, "m_ContentRect") as RectTransform;
                        }
            }
        }
        static void Parts(Component c)
        {
            Rows(c);
            if (!PrefabParts.TryGetValue(c.GetType().Name, out var parts)) return;
            foreach (var (under, part, count) in parts)
            {
                if (part is "Text" or "Image" && count >= 0)
                {
                    var ty = part == "Text" ? typeof(UnityEngine.UI.Text) : typeof(UnityEngine.UI.Image);
                    var a = Array.CreateInstance(ty, count);
                    for (int i = 0; i < count; i++) a.SetValue(Engine.Part(c.transform, under + i).AddComponent(ty), i);
                    Set(c, under, _ => a);
                    continue;
                }
                if (part.StartsWith("Rects:")) { var ra = new RectTransform[count]; for (int i = 0; i < count; i++) { var g = Engine.Part(c.transform, under + i); g.AddComponent<RectTransform>(); ra[i] = (RectTransform)g.transform; Engine.Fill(g.AddComponent(Find(part.Substring(6)))); } Set(c, under, _ => ra); continue; }   // a RectTransform array, each with a project part
                if (part == "Look") { (under == "" ? c : (Component)Field(c, under)).gameObject.AddComponent<UnityEngine.UI.Image>(); continue; }   // a button's own image
                if (part == "GameObject") { var gs = Enumerable.Range(0, count).Select(i => Engine.Part(c.transform, under + i)).ToArray(); Set(c, under, ft => { var et = ft.GetElementType(); if (et == typeof(GameObject)) return gs; var a = Array.CreateInstance(et, count); for (int i = 0; i < count; i++) a.SetValue(gs[i].GetComponent(et) ?? gs[i].AddComponent(et), i); return a; }); continue; }   // a list of objects (or of one engine component on each)
                if (part == "Sprite") { var sp = Enumerable.Range(0, count).Select(i => (Sprite)Engine.Placeholder(typeof(Sprite), under + i)).ToArray(); Set(c, under, _ => sp); continue; }   // a sprite list
                if (part.StartsWith("=")) { var same = ((Component)Field(c, part.Substring(1))).transform; Set(c, under, _ => same); continue; }   // the same object as another field
                if (part == "Fill") { Engine.Fill(c); continue; }
                if (part == "TextChild") { Engine.Part(At(c, under), "Text").AddComponent<UnityEngine.UI.Text>(); continue; }   // a text inside the object
                if (part == "Label") { foreach (Transform t in ((Component)Field(c, under)).transform) Engine.Part(t, "Label").AddComponent<UnityEngine.UI.Text>(); continue; }   // each tab's label
                if (part == "Reset") { var r = (Component)Field(c, under); r.GetType().GetMethod("Reset", Fields)?.Invoke(r, null); continue; }   // the editor defaults the prefab was saved with
                if (part.StartsWith("On:")) { var an = ((Component)Field(c, under)).GetComponent<Animator>(); foreach (var t in part.Substring(3).Split(',')) an.transitions[t.Split('>')[0]] = t.Split('>')[1]; continue; }   // its controller's transitions: parameter>state
                if (part.StartsWith("Play:")) { ((Component)Field(c, under)).GetComponent<Animator>().Play(part.Substring(5)); continue; }   // the state its animator's controller runs to
                if (part.StartsWith("*")) { var x = Engine.Part(c.transform, part.Substring(1)).AddComponent(Find(part.Substring(1))); Engine.Fill(x); Parts(x); continue; }   // a child laid out as a prefab
                if (part.StartsWith("[")) { var et = Find(part.Substring(1)) ?? typeof(Animator).Assembly.GetType("UnityEngine." + part.Substring(1)); var arr = Array.CreateInstance(et, count); for (int i = 0; i < count; i++) { var x = Engine.Part(c.transform, under + i).AddComponent(et); Engine.Fill(x); if (PrefabParts.ContainsKey(et.Name)) { Parts(x); Ui(x.gameObject, new HashSet<GameObject>()); } arr.SetValue(x, i); } Set(c, under, _ => arr); continue; }   // a list of project parts
                if (part == "Num") { Find("MenuButtonContents").GetProperty("buttonNum").SetValue(At(c, under).GetComponent(Find("MenuButtonContents")), count); continue; }   // a button's number
                if (part == "#") { Set(c, under, ft => ft.IsArray ? Array.CreateInstance(ft.GetElementType(), count) : count); continue; }   // a number the prefab holds (an array: that many entries at 0)
                if (part.StartsWith("^")) { At(c, under).SetParent(At(c, part.Substring(1)), false); continue; }   // an object inside another field's object
                if (part.StartsWith("+")) { c.gameObject.AddComponent(typeof(UnityEngine.UI.Image).Assembly.GetType("UnityEngine.UI." + part.Substring(1)) ?? typeof(Animator).Assembly.GetType("UnityEngine." + part.Substring(1))); continue; }   // an engine component on the root
                if (part == "Switch") { var sw = (Component)Field(c, under); Set(sw, "m_SwitchObjects", _ => Enumerable.Range(0, count).Select(i => { var g = Engine.Part(sw.transform, "Switch" + i); g.AddComponent<UnityEngine.UI.Button>(); return g; }).ToList()); continue; }
                if (part == "RectTransform" && count == 0) { c.gameObject.AddComponent<RectTransform>(); continue; }   // a UI root
                if (part == "Caption") { var dd = (UnityEngine.UI.Dropdown)Field(c, under); dd.captionText = Engine.Part(dd.transform, "Label").AddComponent<Text>(); continue; }   // a dropdown's caption
                if (part == "Handle") { var h = Engine.Part(c.transform, "Handle"); h.AddComponent<RectTransform>(); h.AddComponent<UnityEngine.UI.Image>(); c.GetComponent<UnityEngine.UI.Slider>().handleRect = (RectTransform)h.transform; continue; }
                if (part == "Range") { var sl = ((Component)c.GetType().GetField(under, Fields).GetValue(c)).GetComponent<UnityEngine.UI.Slider>(); sl.maxValue = count; sl.wholeNumbers = true; continue; }   // a slider's range
                var holder = under == "" ? c.transform : At(c, under);
                if (part == "RectTransform" && count >= 0 && !(holder is RectTransform)) { holder.gameObject.AddComponent<RectTransform>(); var rt = holder.gameObject.transform; Set(c, under, _ => rt); holder = rt; }   // anchors under a UI object
                if (count < 0) { Engine.Fill(holder.gameObject.AddComponent(Find(part) ?? typeof(Text).Assembly.GetType("UnityEngine.UI." + part) ?? typeof(Text).Assembly.GetType("UnityEngine." + part))); continue; }   // on the holder itself
                for (int i = 0; i < count; i++)
                {
                    var go = Engine.Part(holder, part + i);
                    if (part == "RectTransform") { go.AddComponent<RectTransform>(); continue; }
                    if (part == "Page") { go.AddComponent<RectTransform>(); Engine.Part(go.transform, "GroupRoot").AddComponent<RectTransform>(); continue; }   // a paging grid's page with its group anchor
                    if (part == "ToggleContents") go.AddComponent<UnityEngine.UI.Toggle>(); else go.AddComponent<UnityEngine.UI.Button>();
                    var pc = go.AddComponent(Find(part));
                    Engine.Fill(pc);
                    if (part == "ToggleContents") Find(part).GetProperty("Id").SetValue(pc, i); else Find(part).GetProperty("buttonNum")?.SetValue(pc, i);
                }
            }
        }

        // a button group's buttons (MenuButtonContents numbered in order), as the prefab holds them (CommonUI: CommonUI.ButtonKind)
        static void Buttons(Component c, string field, params string[] names)
        {
            var group = (Component)c.GetType().GetField(field, Fields).GetValue(c);
            for (int i = 0; i < names.Length; i++)
            {
                var b = new GameObject(names[i]);
                b.transform.SetParent(group.transform, false);
                b.AddComponent<UnityEngine.UI.Button>();
                Find("MenuButtonContents").GetProperty("buttonNum").SetValue(b.AddComponent(Find("MenuButtonContents")), i);
            }
        }

        static Transform At(Component c, string name) => Field(c, name) is GameObject g ? g.transform : ((Component)Field(c, name)).transform;
        static object Field(Component c, string name)
        {
            for (var t = c.GetType(); t != null; t = t.BaseType)
                if (t.GetField(name, Fields) is FieldInfo f) return f.GetValue(c);
            return null;
        }
        static void Set(Component c, string field, Func<Type, object> value)
        {
            object o = field.Contains('.') ? Field(c, field.Remove(field.IndexOf('.'))) : c;   // "a.b": field b of the [Serializable] object in field a
            for (var t = o.GetType(); t != null; t = t.BaseType)
                if (t.GetField(field.Substring(field.IndexOf('.') + 1), Fields) is FieldInfo f) { f.SetValue(o, value(f.FieldType)); return; }
            Report(c.GetType().Name + "." + field + " is not there");
        }
    }
}
