/*
 * Keeps static registries of instantiated menus, menu and scene history and the current scene, and
 * drives transitions through coroutines on the component returned by Access. LoadScene and
 * LoadMenu both first run LoadingScene, which exits and hides the visible menu, can destroy every
 * menu and wait for Unity to finish, and then runs a callback. For scenes, that callback exits the
 * current scene and starts LoadingSceneCoroutine, which waits for BaseScene to supply a scene,
 * initializes it and records it as current. For menus, it logs the id, reactivates a cached menu
 * or instantiates its prefab, and initializes it. Enum values index the two name tables directly,
 * so enum order and table order must match.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// シーン全般を管理するクラス.
/// </summary>
public class UnitySceneManager : CommonBehaviour<UnitySceneManager>
{
    /// <summary>
    /// Prefab最読込用のパス.
    /// </summary>
    private const string MENU_RESOURCE_DIR_PATH = "MenuPrefabs/{0}";

    /// <summary>
    /// メニューログの保存件数.
    /// </summary>
    public const int MENU_LOG_NUM = 5;

    /// <summary>
    /// シーンログの保存件数.
    /// </summary>
    public const int SCENE_LOG_NUM = 5;

    /// <summary>
    /// 生成したメニューの親オブジェ.
    /// </summary>
    [SerializeField, Header("--親オブジェ")]
    private Transform m_Root;

    /// <summary>
    /// 生成したメニューの親オブジェ.
    /// </summary>
    [SerializeField]
    private Transform m_Iphone5_Root;


    /// <summary>
    /// メニューのパス.
    /// </summary>
    private static readonly string[] MenuResourceNameTable =
    {
        "LoginBonus"                    ,       // ログインボーナス.
        "MainMenu"                      ,       // メインメニュー.
        "StoryMenuSelect"               ,       // ストーリー選択.
        "ArmySelect"                    ,       // 軍選択
        "MainStorySelect"               ,       // メインストーリー選択.
        "MenuCardStorySelect"           ,
        "PresentBox"                    ,       // プレゼントBox.
        "SkinShipCardStatus"            ,       // スキン艇ステータス.
        "SkinShipTransferPerfume"       ,       // スキン艇香水.
        "SkinShipEvolutionResult"       ,       // スキン艇進化結果

        "MenuBattleSelect"              ,       // バトル選択.
        "MenuStageBattleSelect"         ,       // ステージバトル選択.
        "StoryMenuBattleSelect"         ,       // バトル選択
        "MenuPvPBattleSelect"           ,       // リアルバトル選択
        "MenuPvPBattleConfirm"          ,       // リアルバトル準備
        "MenuEventBattleSelect"         ,       // イベントバトル選択
        "MenuStoryCorrelation"          ,
        "MenuEventSelect"               ,       // イベントストーリー選択
        "MenuEventStorySelect"          ,       // イベントストーリー選択

        "MenuCoopMain"                  ,       // 協⼒戦線メイン.
        "MenuCoopAllReward"             ,       // 協⼒戦線イベント全体報酬.
        "MenuCoopRaid"                  ,       // 協⼒戦線レイド.
        "MenuCoopReward"                ,       // 協⼒戦線報酬.
        "MenuRanking"                   ,       // ランキング
        "GachaMenu"                     ,       // ガチャメニュー
        "GachaResultAnimation"          ,       // ガチャ結果 アニメ
        "GachaResult"                   ,       // ガチャ結果
        "UnitEdit"                      ,       // 部隊編集
        "CardSelectBase"                ,       // ベースカード選択
        "FriendListMenu"                ,
        "FriendSearchMenu"              ,
        "ProfilePageMenu"               ,
        "MainMenu_iphone5_tuujou"       ,       // メインメニュー(iPhone5).
        "CardStatus"                    ,       // カードステータス
        "BeginnerMissionMenu"           ,       // 初心者ミッション
        "DailyMissionMenu"              ,
        "OptionGameOption"              ,       // ゲームオプション
        "OptionUserProfile"             ,       // ﾌﾟﾛﾌｨｰﾙ
        "OptionItemList"                ,       // ｱｲﾃﾑについて
        "OptionFriend"                  ,       // ﾌﾌﾚﾝﾄﾞ管理
        "OptionCredit"                  ,       // ｸﾚｼﾞｯﾄ
        "AlbumCharaSelect"              ,       // ｷｬﾗｻﾑﾈｲﾙ選択
        "AlbumCharaCardSelect"          ,       // ｺｽﾁｭｰﾑ選択
        "VoiceManageMenu"               ,       // ボイス管理
        "MainStoryVoiceMenu"            ,
        "EventStoryVoiceMenu"           ,       // イベントボイス管理
        "MenuStillStory"                ,       // 静止画ストーリー.

        "MenuMovie"                     ,
        "MenuEmpty"                     ,
        "MenuUnionSelect"               ,       // ユニオンイベント作戦選択
        "MenuEventAnnounce"             ,       // イベントお知らせ
        "UnionBattleMainMenu"           ,       // ユニオンバトルメイン
        "MenuUnionBattleRewardList"     ,       // ユニオンバトル報酬一覧
        "UnionBattleUnionRewardMenu"    ,       // ユニオン合同報酬
        null                            ,
    };

    /// <summary>
    /// シーンのパス.
    /// </summary>
    private static readonly string[] SceneResourceNameTable =
    {
        "Boot"                  ,       // Boot.
        "Title"                 ,       // Title.
        "MainMenu"              ,       // MainMenu.
        "Story"                 ,       // Story.
        "Battle"                ,       // Battle.
        "Download"              ,       // Download.
        
        "MainMenu_iPhone5"      ,       // MainMenu_iPhone5.
    };

    /// <summary>
    /// 生成済みメニュー.
    /// </summary>
    private static List<BaseMenu> s_MenuInstanceList = new List<BaseMenu>();

    /// <summary>
    /// メニューログ.
    /// </summary>
    private static List<SceneId> s_MenuLogList = new List<SceneId>();

    /// <summary>
    /// シーンシーンログ.
    /// </summary>
    private static List<AppState> s_SceneLogList = new List<AppState>();

    /// <summary>
    /// 現在のシーンクラス.
    /// </summary>
    private static BaseScene s_CurrentSceneInstance;

    /// <summary>
    /// 現在のシーン番号.
    /// </summary>
    private static AppState s_CurrentScene = AppState.None;

    /// <summary>
    /// ロードシーン進捗処理.
    /// </summary>
    public Coroutine s_LoadSceneCorou = null;

    /// <summary>
    /// ロードシーン進捗処理.
    /// </summary>
    public Coroutine s_BaseSceneCorou = null;

    #region メニュー削除

    /// <summary>
    /// 指定したメニューを削除.
    /// </summary>
    public static void DestroyMenu(SceneId _tInex)
    {
        // Only the first menu with a matching MenuType is removed and destroyed.
        BaseMenu tBaseMenu = s_MenuInstanceList.FirstOrDefault(_menu => _tInex == _menu.MenuType);
        // FirstOrDefault yields null when no menu of that type is registered, so an absent id is
        // ignored.
        if (tBaseMenu != null)
        {
            // Removing it from the registry first means later lookups by type stop finding it,
            // even though Unity only destroys the object at the end of the frame.
            s_MenuInstanceList.Remove(tBaseMenu);
            Destroy(tBaseMenu.gameObject);
        }
    }

    /// <summary>
    /// 指定したメニューを削除.
    /// </summary>
    public static void DestroyMenus(params SceneId[] _tIndexs)
    {
        // Each id is handled separately, so ids without a live menu are skipped, and a repeated id
        // removes one more instance of that type if several exist.
        foreach (var tIndex in _tIndexs)
        {
            DestroyMenu(tIndex);
        }
    }

    /// <summary>
    /// すべてのメニューを削除.
    /// </summary>
    public static void DestroyAllMenu()
    {
        foreach (var tMenu in s_MenuInstanceList)
        {
            // Unity defers Destroy, so these objects still exist this frame; LoadingScene waits
            // for them before continuing.
            Destroy(tMenu.gameObject);
        }

        // The list is cleared after the loop, not inside it, so the foreach never sees its
        // collection modified.
        s_MenuInstanceList.Clear();
    }
    #endregion

    #region メニュー取得
    public static List<BaseMenu> GetMenuList()
    {
        // Returns a copy, so callers can destroy or load menus while iterating without the
        // registry changing under them.
        return new List<BaseMenu>(s_MenuInstanceList);
    }
    #endregion

    #region シーン切り替え
    public static void LoadScene(AppState _Index, Dictionary<string, object> _Args = null, bool _isAllDestroy = false)
    {
        UnitySceneManager instance = Access();
        // Without an instance there is nothing to run coroutines on, so the request is dropped.
        if (instance == null) { return; }

        // For MainMenu no scroll call is made and scrolling keeps its current state; every other
        // target turns it off.
        if (_Index != AppState.MainMenu)
        {
            // スクロールをOFF.
            ScreenManager.ScrollEnable(false);
        }

        // タッチ操作を制限.
        InputManager.BackKeyEventClear();
        // Registered back key events are cleared and the key locked before the transition; this
        // method does not unlock it.
        InputManager.BackKeyEventLock(true);
        // 遷移開始処理.
        instance.StartCoroutine(LoadingScene(
            _isAllDestroy,
            () =>
            {
                // 各シーンへの遷移.
                if (s_CurrentSceneInstance != null)
                {
                    // The old scene exits only after LoadingScene has hidden, and perhaps
                    // destroyed, the menus, so menus exit before the scene does.
                    s_CurrentSceneInstance.OnExit();
                }

                // s_LoadSceneCorou is reset to null when a load finishes, so a non-null value
                // means an earlier load is still running; it is stopped before the new one starts.
                if (instance.s_LoadSceneCorou != null)
                {
                    StopLoadingSceneCorou();
                }

                instance.s_LoadSceneCorou = instance.StartCoroutine(LoadingSceneCoroutine(_Index, _Args));
            }));
    }

    /// <summary>
    /// 開始
    /// </summary>
    private static IEnumerator LoadingScene(bool _isDestroy, Action _action)
    {
        // 表示中のメニューを終了して非表示にする.
        BaseMenu tActiveMenu = s_MenuInstanceList.FirstOrDefault(_menu => _menu.gameObject.activeInHierarchy);
        // If more than one menu is active, only the first found is exited and hidden.
        if (tActiveMenu != null)
        {
            tActiveMenu.OnExit();
            tActiveMenu.gameObject.SetActive(false);
        }

        // Snapshot taken before DestroyAllMenu clears the registry, so the wait below still has
        // references to check.
        List<BaseMenu> tMenuList = new List<BaseMenu>(s_MenuInstanceList);
        if (_isDestroy)
        {
            DestroyAllMenu();

            // 破棄が完了するまで待つ.
            for (int i = 0; i < tMenuList.Count; i++)
            {
                // Unity's overloaded == reports a destroyed object as null, so each wait ends once
                // that menu's deferred destruction has happened; i does not change while
                // suspended, so the lambda checks the right element.
                yield return new WaitUntil(() => tMenuList[i] == null);
            }
        }

        if (_action != null)
        {
            // Runs in the same frame when nothing is destroyed, otherwise only after the last
            // pending destruction.
            _action();
        }
    }

    /// <summary>
    /// シーンログの履歴を登録.
    /// </summary>
    private static void PushSceneLog(AppState _Index)
    {
        // The newest entry goes to index 0, so GetSceneLog(0) is the most recent.
        s_SceneLogList.Insert(0, _Index);
        // Trimming after insertion at Count >= 5 keeps at most 4 entries: a list of 4 grows to 5
        // and at once drops its oldest.
        if (s_SceneLogList.Count >= SCENE_LOG_NUM)
        {
            s_SceneLogList.RemoveAt(s_SceneLogList.Count - 1);
        }
    }

    /// <summary>
    /// シーンログを取得.
    /// </summary>
    public static AppState GetSceneLog(int _nLogNo)
    {
        // Any out-of-range index, negative ones included, returns AppState.None instead of
        // throwing.
        if (_nLogNo >= s_SceneLogList.Count || _nLogNo < 0)
        {
            return AppState.None;
        }

        return s_SceneLogList[_nLogNo];
    }

    public static bool CheckSceneNo(AppState index)
    {
        // s_CurrentScene changes only after a scene's Init returns, so during a load this still
        // matches the previous scene.
        if (s_CurrentScene == index) return true;
        return false;
    }

    /// <summary>
    /// シーンロード.
    /// </summary>
    private static IEnumerator LoadingSceneCoroutine(AppState _Index, Dictionary<string, object> _Args = null)
    {
        // Stays null until the BaseScene loader invokes the callback; the wait below polls it
        // every frame.
        BaseScene tWork = null;

        // ロード開始
        UnitySceneManager instance = CommonBehaviour<UnitySceneManager>.Access();
        // The nested coroutine is stored so StopLoadingSceneCorou can halt it when a newer
        // LoadScene arrives.
        instance.s_BaseSceneCorou = instance.StartCoroutine(BaseScene.LoadSceneCoroutine(
            _Index,
            (scene) => tWork = scene));

        // If the loader never supplies a non-null scene, this coroutine keeps waiting and
        // s_LoadSceneCorou stays non-null.
        yield return new WaitWhile(() => tWork == null);

        instance.s_BaseSceneCorou = null;
        // A missing dictionary is replaced; a passed one is written to, so the caller sees
        // "scene_type" added or overwritten.
        _Args = _Args ?? new Dictionary<string, object>();
        // _Argsに遷移パラメータに渡すパラメータを格納.
        _Args["scene_type"] = _Index;

        // ロードした初期化.
        tWork.Init(_Args);

        // このクラス内変数に格納.
        s_CurrentSceneInstance = tWork;

        // Both current-scene fields are set only after Init returns, so code running inside Init
        // still sees the previous scene.
        s_CurrentScene = _Index;

        // Clearing this marks the load as finished for the check in LoadScene.
        instance.s_LoadSceneCorou = null;
    }
    #endregion

    #region 強制停止
    /// <summary>
    /// Stops both the outer load and the nested BaseScene loader; the fields are not cleared here,
    /// and LoadScene overwrites s_LoadSceneCorou right after.
    /// </summary>
    private static void StopLoadingSceneCorou()
    {
        UnitySceneManager instance = Access();
        if (instance.s_LoadSceneCorou != null)
        {
            instance.StopCoroutine(instance.s_LoadSceneCorou);
        }
        if (instance.s_BaseSceneCorou != null)
        {
            instance.StopCoroutine(instance.s_BaseSceneCorou);
        }
    }
    #endregion

    #region メニュー生成・削除
    /// <summary>
    /// メニュー生成(通常メニュー).
    /// </summary>
    public static void LoadMenu(SceneId _Index, Dictionary<string, object> _Args = null, bool _isAllDestroy = false)
    {
        UnitySceneManager instance = CommonBehaviour<UnitySceneManager>.Access();
        if (instance == null) { return; }

        // フォーカスを切る.
        ScreenManager.ScrollEnable(
            _Index != SceneId.MainMenu &&
            _Index != SceneId.MenuEmpty);

        // Scrolling, set just above, is enabled for every menu except MainMenu and MenuEmpty; the
        // shared LoadingScene step then exits and hides the visible menu before the requested one
        // is shown.
        instance.StartCoroutine(LoadingScene(
            _isAllDestroy,
            () =>
            {
                // The id is logged before the menu is found or created, so it is recorded even if
                // the prefab fails to load.
                PushPopMenuLog(_Index);
                BaseMenu oMenu = null;

                // 非表示状態の場合はアクティブにする.
                oMenu = s_MenuInstanceList.FirstOrDefault(menu => _Index == menu.MenuType);

                // A cached menu, possibly hidden by LoadingScene, is reactivated instead of being
                // instantiated again.
                if (oMenu != null)
                {
                    // 既存のメニューあり.
                    oMenu.gameObject.SetActive(true);
                }
                else
                {
                    // 既存のメニューなし.
                    oMenu = CreateMenu(MenuResourceNameTable[(int)_Index]);
                }

                // ロードしたメニューを初期化
                _Args = _Args ?? new Dictionary<string, object>();
                // The passed dictionary keeps the "menu_type" entry, set to this menu even when a reused
                // dictionary already holds one.
                _Args["menu_type"] = _Index;

                // Init runs on every show, reused menus included, with "menu_type" set to the
                // requested id.
                oMenu.Init(_Args);
            }));
    }

    /// <summary>
    /// Menu生成.
    /// </summary>
    private static BaseMenu CreateMenu(string path)
    {
        // A table name such as "GachaMenu" becomes the Resources path "MenuPrefabs/GachaMenu";
        // Resources.Load returns null when no BaseMenu prefab exists there.
        var oMenu = LoadMenuResource<BaseMenu>(path);

        if (oMenu == null)
        {
            DebugLog.LogError("menu prefab notfound");
            return null;
        }

        BaseMenu menu = null;

        // Only the table name in the TestIphone5MainMenu slot is parented under m_Iphone5_Root;
        // every other name goes under m_Root.
        if (path == MenuResourceNameTable[(int)SceneId.TestIphone5MainMenu])
        {
            Access(_ =>
            {
                // Passing false as worldPositionStays keeps the prefab's local layout relative to
                // the new parent rather than its world position.
                menu = Instantiate(oMenu, _.m_Iphone5_Root, false);
            });
        }
        else
        {
            Access(_ =>
            {
                menu = Instantiate(oMenu, _.m_Root, false);
            });
        }

        // Registering the clone lets LoadMenu reuse it and the destroy methods find it.
        s_MenuInstanceList.Add(menu);

        return menu;
    }

    /// <summary>
    /// メニューのPrefabを読み込む.
    /// </summary>
    private static T LoadMenuResource<T>(string path) where T : BaseMenu
    {
        return Resources.Load<T>(string.Format(MENU_RESOURCE_DIR_PATH, path));
    }

    /// <summary>
    /// メニューログの履歴を登録.
    /// </summary>
    private static void PushPopMenuLog(SceneId _Index)
    {
        // 履歴を登録.
        s_MenuLogList.Insert(0, _Index);
        // Same trim rule as the scene log: at most MENU_LOG_NUM - 1 = 4 ids are kept, newest
        // first, so GetMenuLog(1) is the menu shown before the latest.
        if (s_MenuLogList.Count >= MENU_LOG_NUM)
        {
            s_MenuLogList.RemoveAt(s_MenuLogList.Count - 1);
        }
    }

    /// <summary>
    /// メニューログを取得.
    /// </summary>
    public static SceneId GetMenuLog(int _nLogNo)
    {
        // Any out-of-range index returns SceneId.None instead of throwing.
        if (_nLogNo >= s_MenuLogList.Count || _nLogNo < 0)
        {
            return SceneId.None;
        }

        return s_MenuLogList[_nLogNo];
    }
    #endregion

    #region 他
    public static string GetSceneNamge(AppState index)
    {
        // None is logged and yields null; any other value indexes SceneResourceNameTable directly,
        // so an AppState whose integer value is 2 maps to "MainMenu".
        if (index == AppState.None)
        {
            DebugLog.LogError("none scene");
            return null;
        }
        return SceneResourceNameTable[(int)index];
    }

    public static void SetObjParentRoot(GameObject _go)
    {
        UnitySceneManager instance = CommonBehaviour<UnitySceneManager>.Access();

        // Hands m_Root and the object's transform to NumberFormatter.SetParent.
        NumberFormatter.SetParent(instance.m_Root, _go.transform);
    }
    /// <summary>
    /// Forwards to SetObjParentRoot and does nothing else.
    /// </summary>
    public static void AttachToRootTransform(GameObject _go) { SetObjParentRoot(_go); }
    /// <summary>
    /// Forwards to SetObjParentRoot and does nothing else.
    /// </summary>
    public static void AttachGameObjectToRoot(GameObject _go) { SetObjParentRoot(_go); }
    #endregion
}
