/*
 * Drives the union battle top menu. Init starts a coroutine that reads the incoming parameters and
 * then does one of three things: plays pending event ADV scripts, triggers a pre-event movie after
 * a status update, or requests the top page data from the server. A successful response is
 * time-synced and handed to a UnionBattleMenuCoroutine, which fills m_UnionBattleMenuData and the
 * screen. A failure offers a retry with the stored request or a return to login. The Is*
 * predicates read the loaded status, display type and union start time to decide which widgets are
 * active or switched, and each button handler fades out and loads another menu.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 軍対戦トップメニューUI
/// </summary>
public partial class UnionBattleMainMenu : BaseMenu
{
    //-------------------------------------------------------------------------
    [SerializeField, Header("--イベントストーリーボタン切り替えオブジェ")]
    private SwitchObject m_EventStoryBtnSwitch = null;

    [SerializeField, Header("--軍ランキング報酬ボタン切り替えオブジェ")]
    private SwitchObject m_UnionRankingRewardBtnSwitch = null;

    [SerializeField, Header("--ランキングボタン切り替えオブジェ")]
    private SwitchObject m_RankingBtnSwitch = null;

    [SerializeField, Header("--報酬一覧ボタン切り替えオブジェ")]
    private SwitchObject m_RewardListBtnSwitch = null;

    [SerializeField, Header("--イベントバトルボタン切り替えオブジェ")]
    private SwitchMultiObject m_EventBattleBtnMultiSwitch = null;

    [SerializeField, Header("--バナー切り替えオブジェ")]
    private SwitchObject m_BannerSwitch = null;

    [SerializeField, Header("--軍選択ボタンオブジェ")]
    private GameObject m_UnionSelectBtnObj = null;

    [SerializeField, Header("--軍選択前イベントルールボタンオブジェ")]
    private GameObject m_BeforeTopEventRuleBtnObj = null;

    [SerializeField, Header("--イベントルールボタンオブジェ")]
    private GameObject m_EventRuleBtnObj = null;

    [SerializeField, Header("--バナー画像")]
    private Image m_BannerImg = null;

    [SerializeField, Header("--キービジュアル画像")]
    private Image m_KeyVisualImg = null;

    [SerializeField, Header("--開催期間ラベル")]
    private Text m_EventPeriodLbl = null;

    [SerializeField, Header("--報酬一覧未受け取りバッジ")]
    private GameObject m_RewardListReceiveBadge = null;

    [SerializeField, Header("--軍ランキング報酬未受け取りバッジ")]
    private GameObject m_UnionRankingRewardReceiveBadge = null;

    /// <summary>
    /// Blinking starts at the very beginning of InitCoroutine, before any branch is taken or any
    /// request is sent.
    /// </summary>
    [SerializeField, Header("--明滅用オブジェクト")]
    private UtilImageBlink m_ImgBlink = null;

    [SerializeField, Header("--軍ランキング集計中用テキスト")]
    private GameObject m_UnionRankingWaitingTextObj = null;

    [SerializeField, Header("--軍ランキングアイテムプレファブ")]
    private UnionBattleRankingItem m_UnionRankingItemPrefab = null;

    [SerializeField, Header("--軍ランキングアイテム配置親位置")]
    private Transform m_UnionRankingItemRootTra = null;

    [SerializeField, Header("--推し軍情報切り替えスイッチ")]
    private SwitchObject m_UserUnionDataSwitch = null;

    [SerializeField, Header("--推し軍貢献度ラベル")]
    private Text m_UserUnionNameLbl = null;

    [SerializeField, Header("--推し軍ポイントラベル")]
    private Text m_UserUnionPointLbl = null;

    [SerializeField, Header("--家紋アトラス")]
    private UnityUIAtlas m_CrestAtlas = null;

    [SerializeField, Header("--家紋画像")]
    private Image m_CrestImg = null;

    [SerializeField, Header("--個人ランキング順位ラベル")]
    private Text m_UserRankingLbl = null;

    [SerializeField, Header("--次の報酬切り替えスイッチ")]
    private SwitchObject m_NextRewardSwitch = null;

    [SerializeField, Header("--期間タイトル")]
    private Text m_PeriodTypeLbl = null;

    [SerializeField, Header("--個人ランキング獲得ポイント")]
    private Text m_UserRaningGetPointLbl = null;

    [SerializeField, Header("--個人ランキング次のポイント")]
    private Text m_UserRaningNextPointLbl = null;

    [SerializeField, Header("--報酬アイテムプレファブ")]
    private RewardItem m_RewardItemPrefab = null;

    [SerializeField, Header("--報酬アイテム配置親位置")]
    private Transform m_RewardParentTra = null;

    [SerializeField, Header("--軍ランキング親オブジェクト")]
    private GameObject m_UnionRankingRootObj = null;

    [SerializeField, Header("--個人報酬親オブジェクト")]
    private GameObject m_UserRewardRootObj = null;
    
    /// <summary>
    /// Format for two values: the first in square brackets, a line break, then the second, so
    /// arguments "A" and "B" give "[A]" above "B".
    /// </summary>
    private static readonly string SUB_CARD_NAME_FORMAT = "[{0}]\n{1}";
    //-------------------------------------------------------------------------
    SceneId m_BackMenu;

    /// <summary>
    /// Filled by the screen fill coroutine after the top request succeeds; the three properties
    /// below and the Is* predicates read through it, so they need it to be set first.
    /// </summary>
    EventDataSet m_UnionBattleMenuData;
    /// <summary>
    /// Each key held in this list is released through SpriteLoader.ReleaseAsset when the menu is
    /// destroyed.
    /// </summary>
    List<ulong> m_ResourceKeyList = new List<ulong>();
    /// <summary>
    /// Kept so that the retry path in GetUnionBattleTopDataFaild can send the identical top request
    /// again.
    /// </summary>
    Hashtable m_TopSendObject;
    /// <summary>
    /// Shortcuts into the loaded data set; the SupporterId, DisplayId and Tags used by the button
    /// handlers all come from this record.
    /// </summary>
    public MasterDataRecord EventInfoData { get { return m_UnionBattleMenuData.SupporterInfo; } }
    public ProfileData EventUserData { get { return m_UnionBattleMenuData.UserInfo; } }
    public UnionRankingData EventUnionData { get { return m_UnionBattleMenuData.UnionInfo; } }
    /// <summary>
    /// 初期化
    /// </summary>
    public override void Init(Dictionary<string, object> hash)
    {
        // Base initialisation runs first; the rest continues as a coroutine because the top page
        // path waits on a server time sync.
        base.Init(hash);
        StartCoroutine(InitCoroutine(hash));
    }

    IEnumerator InitCoroutine(Dictionary<string, object> hash)
    {
        //戻りメニューの更新
        m_BackMenu = ParamReader.DNEIPADMFPB(hash, "battleTurn", SceneId.MainMenu);

        // Runs unconditionally before any branching, so it happens on every entry to this menu,
        // including returns from a story.
        TutorialManager.SeccondTutorialBackKeyLock(TutorialManager.ProgressStepInfo.UnionBattle);

        m_ImgBlink.StartBlink();

        // 注意　遷移しLoadStart実行します。データフロー注意
        if (hash.ContainsKey(AppMain.NMFMPPPAPOO)
            && hash.ContainsKey(AppMain.FCPNDCDBPEK)
            && hash.ContainsKey(AppMain.ONKLMDHEDGP)) // トップページ演出前DATA用-----------
        {
            {// ADV内容を取得し、ADV表示前にInitで再生しに行く
                List<string> adv = new List<string>();
                adv = (List<string>)hash[AppMain.NMFMPPPAPOO];
                // All three keys must be present for this block; the values are cast as stored, so
                // a value of another type throws here.
                EventDataSet.EventStatus EventStatus = (EventDataSet.EventStatus)hash[AppMain.FCPNDCDBPEK];
                ProfileData.TimingPhase editionType = (ProfileData.TimingPhase)hash[AppMain.ONKLMDHEDGP];

                // api story/statusupdate用初期化
                uint movieId = 0;                
                // Defaults to 0 when the key is absent; the same value is sent as
                // mstEventSupporterID in the status update and placed in the movie hash.
                movieId = ParamReader.DNEIPADMFPB<uint>(hash, AppMain.KODPAIAGOMK, 0);
                // A non-empty script list wins: its first script is played and the coroutine ends,
                // so no top request is sent on this entry.
                if (adv.Count > 0)
                {
                    EventADVPlaying(adv, EventStatus, movieId, editionType);
                    yield break;
                }
                else
                {
                    // With no scripts, only the pre-event movie status leads elsewhere; any other
                    // status falls through to the top request check below.
                    if (EventDataSet.EventStatus.STATUS_PRE_EVENT_MOVIE == EventStatus)
                    {
                        // The movie menu is loaded only from inside the success callback of this
                        // status update.
                        EventStatusUpdateAPI(movieId, (int)EventDataSet.EventStatus.STATUS_PRE_EVENT_MOVIE, (bool flag) => 
                        {
                            // moviehash carries movieId and the MoviePlayer scene id as an int for
                            // the GachaResultAnimation menu.
                            Dictionary<string, object> moviehash = new Dictionary<string, object>();
                            moviehash.Add(AppMain.OENONFHEHDI, movieId);
                            moviehash.Add(AppMain.BOIOAONBAAE, (int)SceneId.MoviePlayer);

                            // 画面遷移
                            ScreenManager.AGAOHOGBGHB(false);
                            // If the screen has already finished fading out, the menu loads at
                            // once; otherwise the load waits for FadeOut to complete.
                            if (ScreenManager.LDPFKFPJAJP == ScreenManager.ScreenState.FinishFadeOut)
                            {
                                UnitySceneManager.LoadMenu(SceneId.GachaResultAnimation, moviehash);
                            }
                            else
                            {
                                ScreenManager.FadeOut(() =>
                                {
                                    // 画面遷移
                                    UnitySceneManager.LoadMenu(SceneId.GachaResultAnimation, moviehash);
                                });
                            }
                            
                        });
                        // Ends here so the top request below is not also sent while the movie
                        // transition is under way.
                        yield break;
                    }
                }
            }//-----------------------
        }

        // ストーリー呼び出しでない
        if (!hash.ContainsKey(AppMain.MMMBIENAOFO))
        {
            // Built only when the MMMBIENAOFO key is absent; it holds the user id and the value
            // under the PKKLIJGBAIN key, or CHFNBOFALHM when that key is missing.
            Hashtable sendObject = new Hashtable();
            sendObject[AppMain.LBAALKEKJBE] = UserSession.UserId;
            sendObject[AppMain.GHDJIIFONDD] = ParamReader.DNEIPADMFPB(hash, AppMain.PKKLIJGBAIN, AppMain.CHFNBOFALHM);
            m_TopSendObject = sendObject;
            // Success starts GetUnionBattleTopDataSuccess as a new coroutine on this menu; failure
            // goes to GetUnionBattleTopDataFaild.
            Api.SendRequestSilently(API.UnionBattleTop, sendObject, (object result) => StartCoroutine(GetUnionBattleTopDataSuccess(result)), GetUnionBattleTopDataFaild);
            yield return null;
        }
        else
        {
            // With the MMMBIENAOFO key present, no request is made and ScreenManager.KJFDAJEEMFJ
            // is given a callback that calls AGAOHOGBGHB(true).
            ScreenManager.KJFDAJEEMFJ(() => ScreenManager.AGAOHOGBGHB(true));
        }
    }

    /// <summary>
    /// イベントのステータストップ
    /// </summary>
    /// <param name="eventId"></param>
    /// <param name="status"></param>
    void EventStatusUpdateAPI(uint eventId, int status, Action<bool> callback = null)
    {
        // Sends the user id, the given id and the status as an integer; the callback receives true
        // only from the success handler, and no failure handler is passed.
        Hashtable request = new Hashtable();
        request["userID"] = UserSession.UserId;
        request["mstEventSupporterID"] = eventId;
        request["status"] = status;

        // callback true成功
        Api.Request("eventSupporter/statusUpdate", request, (object resultData) =>
        {
            if (callback != null)
            {
                callback(true);
            }
        }, null);
    }

    /// <summary>
    /// Plays one script per call: the first entry is sent to the story scene and removed, and the
    /// rest travel in back_data under event_script_list.
    /// </summary>
    void EventADVPlaying(List<string> scriptList,
        EventDataSet.EventStatus eventStatus,
        uint eventId,
        ProfileData.TimingPhase editionType)
    {
        if (scriptList.Count > 0)
        {
            {
                 //ADV画面へ
                 Dictionary<string, object> seenHash = new Dictionary<string, object>();
                 seenHash["story_name"]  = scriptList[0];
                 seenHash["type"]  = StoryScene.StoryCategory.OTHER;
                 seenHash["back_menu"]  = SceneId.UnionBattleMainMenu;
                 // This removes from the caller's own list; with three scripts, the first becomes
                 // story_name and the two left are passed on as event_script_list.
                 scriptList.RemoveAt(0);
                Dictionary<string, object> backData = new Dictionary<string, object>();
                //持ち回りでADVを戻す必要がある場合は引数で戻してもらうだけでいい
                backData["event_script_list"] = scriptList;
                // Status, edition type and id are passed back unchanged, with bgm_play set to
                // false.
                backData["event_status"] = eventStatus;
                backData["edition_type"] = editionType;
                backData["id"] = eventId;
                backData["bgm_play"] = false;
                seenHash["back_data"]  = backData;

                // 画面遷移
                if (ScreenManager.LDPFKFPJAJP == ScreenManager.ScreenState.FinishFadeOut)
                {
                    // Already faded out, so the story scene loads directly with false as the third
                    // argument; the fade branch below calls LoadScene without it.
                    UnitySceneManager.LoadScene(AppState.Story, seenHash, false);
                }
                else
                {
                    ScreenManager.FadeOut(() =>
                    {
                        // 画面遷移
                        UnitySceneManager.LoadScene(AppState.Story, seenHash);
                    });
                }
            }
        }
    }

    /// <summary>
    /// 軍対戦トップ(軍選択)ストーリー
    /// </summary>
    /// <param name="storyId"></param>
    void OPAndEDStoryPlay(uint storyId)
    {
        // Requests the story for the given id together with the session's master version; the
        // response goes to StoryAPISuccess, and no failure handler is given.
        Hashtable request = new Hashtable();
        request["mstEventStoryID"] = storyId;
        request["masterVersion"] = UserSession.IKHHDOEGDKI;
        Api.Request("story/selectEvent", request, (object result) => StoryAPISuccess(result), null);
        return;
    }

    void StoryAPISuccess(object result)
    {
        // The response supplies rewardDataList and scriptName for the story hash built below.
        DataReader res = new DataReader(result);
        List<RewardPresentEntry> rewardList = res.GetObjectList<RewardPresentEntry>("rewardDataList", null);
        string scriptName = res.GetValue<string>("scriptName");
        ScreenData voiceData = new ScreenData(res.GetValue<object>("voiceDownloadData"));
        Dictionary<string, object> hash = new Dictionary<string, object>();
        hash["story_name"] = scriptName;
        hash["first_rewards"] = rewardList;
        hash["back_menu"] = SceneId.UnionBattleMainMenu;
        hash["type"] = StoryScene.StoryCategory.EVENT;
        // story_id comes from the loaded menu data and id from EventInfoData, so this path needs
        // m_UnionBattleMenuData to be set.
        hash["story_id"] = m_UnionBattleMenuData.StoryId;
        hash["id"] = EventInfoData.SupporterId;

        Dictionary<string, object> backData = new Dictionary<string, object>();
        backData["id"] = EventInfoData.SupporterId;
        backData["bgm_play"] = false;

        hash["back_data"] = backData;
        // The transition is wrapped so it can run either immediately or after a fade; inside, the
        // fade state is checked again before LoadScene.
        Action callback = () => {
            ScreenManager.AGAOHOGBGHB(false);
            if (ScreenManager.LDPFKFPJAJP == ScreenManager.ScreenState.FinishFadeOut)
            {
                UnitySceneManager.LoadScene(AppState.Story, hash);
            }
            else
            {
                ScreenManager.FadeOut(() =>
                {
                    // 画面遷移
                    UnitySceneManager.LoadScene(AppState.Story, hash);
                });
            }
        };
        // Runs the wrapped transition now if the fade-out has finished, otherwise after FadeOut
        // completes.
        if (ScreenManager.LDPFKFPJAJP == ScreenManager.ScreenState.FinishFadeOut)
        {
            callback();
        }
        else
        {
            ScreenManager.FadeOut(() =>
            {
                callback();
            });
        }
    }

    /// <summary>
    /// トップページの取得に成功
    /// </summary>
    /// <param name="result">成功結果</param>
    IEnumerator GetUnionBattleTopDataSuccess(object result)
    {
        //日付判定用の時刻同期通信
        yield return TimerManager.CPAGGJOBPFB(SystemTime.GetUnixtimeFromString(TimerManager.HABFBELOGJM()));

        // apiの結果取得
        DataReader res = new DataReader(result);
        // The screen fill (UnionBattleMenuCoroutine) builds m_UnionBattleMenuData from this object,
        // switches the union-selected UI, fills the screen, initialises the common UI and fades in.
        UnionBattleMenuCoroutine fill = new UnionBattleMenuCoroutine();
        fill.Owner = this;
        // Only the mstEvent object of the response is passed on, and it is read only after the
        // time sync above has finished.
        fill.RawMenuData = res.GetValue<Dictionary<string, object>>("mstEvent");
        yield return fill;
    }

    /// <summary>
    /// 軍選択済みにより表示変更のUI更新
    /// </summary>
    void ChangeUnionSelectedUI()
    {
        // Display type TOP means a union has been chosen; the two pre-selection objects always
        // take the opposite state of every other widget toggled here.
        bool isUnionSelected = IsUnionSelected();
        // 軍選択ボタン
        m_UnionSelectBtnObj.SetActive(!isUnionSelected);
        // 軍選択前イベントルールボタン
        m_BeforeTopEventRuleBtnObj.SetActive(!isUnionSelected);
        // イベントルールボタン
        m_EventRuleBtnObj.SetActive(isUnionSelected);
        
        // バナーUI
        m_BannerSwitch.gameObject.SetActive(isUnionSelected);
        // イベントストーリーボタン
        m_EventStoryBtnSwitch.gameObject.SetActive(isUnionSelected);
        // イベントバトルボタン
        m_EventBattleBtnMultiSwitch.gameObject.SetActive(isUnionSelected);
        
        // 軍ランキングUI
        m_UnionRankingRootObj.gameObject.SetActive(isUnionSelected);

        // 個人報酬UI
        m_UserRewardRootObj.gameObject.SetActive(isUnionSelected);
    }

    /// <summary>
    /// トップページの取得に失敗
    /// </summary>
    IEnumerator GetUnionBattleTopDataFaild()
    {
        // 通信に失敗したことを明示してタイトルへ戻す
        PopupManager.KMAKDDKKCAJ(PopupManager.ConnectErrorType.DLMBAKFJOMD, (bool isYes) => {
            // Choosing retry sends the same top request again.
            if (isYes)
            {
                // Retry reuses m_TopSendObject and the same handlers, so each further failure
                // shows this popup again.
                Api.SendRequestSilently(API.UnionBattleTop, m_TopSendObject, (object result) => StartCoroutine(GetUnionBattleTopDataSuccess(result)), GetUnionBattleTopDataFaild);
            }
            else
            {
                // タイトルへ戻る
                ScreenManager.FadeTransitionStart(ScreenManager.BFAEKNOKNJK.Page, () =>
                {
                    // 有効なログインIDを持っている場合はログイン後に戻る処理があるため
                    UserDataAdmin.Instance.StartUserDataLoad(AppState.Login, false);
                });
            }
        });
        yield return null;
    }

    /// <summary>
    /// 現在軍対戦が開始されているかどうか
    /// </summary>
    private bool IsEventStart()
    {
        // ADV再生待機中 10 から 終了 40 を開催中とする
        return 10 <= (int)m_UnionBattleMenuData.Status && (int)m_UnionBattleMenuData.Status <= 40;
    }

    /// <summary>
    /// 軍選択済みかどうか
    /// </summary>
    private bool IsUnionSelected()
    {
        // Any display type other than TOP counts as not selected.
        return m_UnionBattleMenuData.Display == EventDataSet.DisplayType.TOP;
    }

    /// <summary>
    /// 軍対戦に参加しているかどうか
    /// </summary>
    private bool IsJoinEvent()
    {
        // A start time of 0 is read as never having joined; any other value counts as joined, even
        // once the event is over.
        return EventUnionData.StartTime != 0;
    }

    /// <summary>
    /// 軍対戦不正イベントかどうか
    /// </summary>
    private bool IsForeverAndCheating()
    {
        // Each of these three predicates matches exactly one status value, unlike IsEventStart,
        // which tests a range.
        return m_UnionBattleMenuData.Status == EventDataSet.EventStatus.STATUS_FOREVER_EVENT;
    }

    /// <summary>
    /// 軍対戦感謝と遺恨かどうか
    /// </summary>
    private bool IsThanksAndResentment()
    {
        return m_UnionBattleMenuData.Status == EventDataSet.EventStatus.STATUS_THANKS_EVENT;
    }

    /// <summary>
    /// 軍対戦不正終了かどうか
    /// </summary>
    private bool IsForeverAndCheatingFinish()
    {
        return m_UnionBattleMenuData.Status == EventDataSet.EventStatus.STATUS_FOREVER_EVENT_FINISH;
    }

    /// <summary>
    /// 开服、停服、感谢遗恨切换ui信息
    /// </summary>
    private void EventPeriodTypeUIChange()
    {
        // True for statuses 10 to 40 inclusive, so status 40 still enables the banner while 41
        // does not.
        bool isEventStart = IsEventStart();
        // Join state comes from the union's start time rather than the status, so it can be true
        // outside the 10 to 40 range.
        bool isJoinEvent = IsJoinEvent();

        // 页面中儿的显示切换取决于是否参与过活动，而不是在活动中;
        // 没有活动中却参加过活动的情况应该有的都要显示 2018/08/23
        m_EventStoryBtnSwitch.HEMABLEMLCB = isJoinEvent;
        m_UnionRankingRewardBtnSwitch.HEMABLEMLCB = isJoinEvent;
        m_RankingBtnSwitch.HEMABLEMLCB = isJoinEvent;
        m_RewardListBtnSwitch.HEMABLEMLCB = isJoinEvent;
        m_UserUnionDataSwitch.HEMABLEMLCB = isJoinEvent;
        // Of the switches set here, only the banner depends on isEventStart; a joined user with
        // status 50 gets these six set to true and the banner switch set to false.
        m_NextRewardSwitch.HEMABLEMLCB = isJoinEvent;

        // 还是在活动中的时候才能点击到各个功能循环
        m_BannerSwitch.HEMABLEMLCB = isEventStart;
    }

    /// <summary>
    /// 共通UI初期設定
    /// ※戻る時の画面に初期化が必要なのでUI表示後にここの初期化を呼ぶ
    /// </summary>
    void CommonUIInitialize()
    {
        // ヘッダー
        CommonUI.ShowTitle(CommonUI.ContentCategory.Battle, TextLocalizer.GetText(TextKeys.EAKFIDPAOEN, "イベント"));
        // フッター
        CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutA);
        CommonUI.ShowHome();
    }

    /// <summary>
    /// ● バトル開始ボタン押下時イベント
    /// </summary>
    public void OnEventBattle()
    {
        // Each handler below plays sound effect 2u, sets FNOHEOJKIOF to true and loads its menu
        // inside the callback given to FadeOut.
        SoundManager.PlaySE(2u, false);
        Dictionary<string, object> hash = new Dictionary<string, object>();
        hash.Add("id", EventInfoData.SupporterId);

        Dictionary<string, object> sendHash = new Dictionary<string, object>();
        // バトルメニューへ遷移
        sendHash["type"] = BuildConfig.QuestCategory.Event;
        sendHash["back_menu"] = SceneId.UnionBattleMainMenu;
        // The supporter id is nested under back_data rather than sent at the top level, next to
        // the quest type and the return menu.
        sendHash["back_data"] = hash;
        ScreenManager.FNOHEOJKIOF = true;
        ScreenManager.FadeOut(() =>
        {
            // 画面遷移
            UnitySceneManager.LoadMenu(SceneId.MenuStageBattleSelect, sendHash);
        });
    }

    /// <summary>
    /// ● 軍選択ボタン押下時イベント
    /// </summary>
    public void OnUnionSelect()
    {
        SoundManager.PlaySE(2u, false);
        
        Dictionary<string, object> dataHash = new Dictionary<string, object>();
        dataHash["mst_event_id"] = EventInfoData.SupporterId;
        // The center period enum is sent as an int under event_type.
        dataHash["event_type"] = (int)m_UnionBattleMenuData.CenterPeriod;

        ScreenManager.FNOHEOJKIOF = true;
        ScreenManager.FadeOut(() =>
        {
            // 画面遷移
            UnitySceneManager.LoadMenu(SceneId.UnionBattleHouseSelectMenu, dataHash);
        });
    }

    /// <summary>
    /// ● イベントストーリーボタン押下時イベント
    /// </summary>
    public void OnEventStory()
    {
        SoundManager.PlaySE(2u, false);
        Dictionary<string, object> storyHash = new Dictionary<string, object>();
        // event_type is a fixed 4u here, unlike OnUnionSelect, which sends the center period.
        storyHash["event_type"] = 4u;
        storyHash["mst_event_id"] = EventInfoData.SupporterId;  // id番号
        storyHash["back_eventpage"] = true; // 戻るときにトップページに戻れるようにする

        ScreenManager.FNOHEOJKIOF = true;
        ScreenManager.FadeOut(() =>
        {
            // 画面遷移
            UnitySceneManager.LoadMenu(SceneId.EventStory, storyHash);
        });
    }

    /// <summary>
    /// ● イベントルールボタン押下時イベント
    /// </summary>
    public void OnEventRule()
    {
        // Opens a popup with the event's tags and, unlike the other handlers, neither fades nor
        // changes menu.
        SoundManager.PlaySE(2u, false);
        // イベントルール
        PopupManager.ShowPopupEventRule(EventInfoData.Tags);
    }

    /// <summary>
    /// ● 報酬一覧ボタン押下時イベント
    /// </summary>
    public void OnRewardList()
    {
        SoundManager.PlaySE(2u, false);
        Dictionary<string, object> hash = new Dictionary<string, object>();
        hash["id"] = EventInfoData.SupporterId;
        ScreenManager.FNOHEOJKIOF = true;
        ScreenManager.FadeOut(() =>
        {
            // 画面遷移
            UnitySceneManager.LoadMenu(SceneId.UnionBattleRewardListMenu, hash);
        });
    }

    /// <summary>
    /// ● 軍ランキング報酬ボタン押下時イベント
    /// </summary>
    public void OnUnionRankingReward()
    {
        SoundManager.PlaySE(2u, false);
        Dictionary<string, object> hash = new Dictionary<string, object>();
        // Sends the same payload as OnRewardList; only the target menu differs.
        hash["id"] = EventInfoData.SupporterId;
        ScreenManager.FNOHEOJKIOF = true;
        ScreenManager.FadeOut(() =>
        {
            // 画面遷移
            UnitySceneManager.LoadMenu(SceneId.UnionBattleUnionRankingRewardMenu, hash);
        });
    }


    /// <summary>
    /// ● ランキングボタン押下時イベント
    /// </summary>
    public void OnUserRanking()
    {
        SoundManager.PlaySE(2u, false);
        Dictionary<string, object> hash = new Dictionary<string, object>();
        hash["id"] = EventInfoData.SupporterId;
        // Adds the UnionBattle ranking type alongside the id.
        hash["type"] = MenuRanking.RankingType.UnionBattle;
        ScreenManager.FNOHEOJKIOF = true;
        ScreenManager.FadeOut(() =>
        {
            // 画面遷移
            UnitySceneManager.LoadMenu(SceneId.RankingMenu, hash);
        });
    }

    /// <summary>
    /// ● バナーボタン押下時イベント
    /// </summary>
    public void OnBanner()
    {
        SoundManager.PlaySE(2u, false);
        Dictionary<string, object> hash = new Dictionary<string, object>();
        // The only handler that sends DisplayId rather than SupporterId, under gachaDisplayId.
        hash["gachaDisplayId"] = EventInfoData.DisplayId;
        ScreenManager.FNOHEOJKIOF = true;
        ScreenManager.FadeOut(() =>
        {
            // 画面遷移
            UnitySceneManager.LoadMenu(SceneId.GachaBannerView, hash);
        });
    }

    //--------------------------------------------------------------------------------------
    /// <summary>
    /// 戻るボタン[1つ前のメニュー or 前のシーンに遷移]
    /// </summary>
    protected override void OnBack()
    {
        // base.OnBack runs before the fade; the target is m_BackMenu, read from battleTurn in
        // InitCoroutine, or MainMenu when that key is absent.
        base.OnBack();
        ScreenManager.FNOHEOJKIOF = true;
        ScreenManager.FadeOut(() =>
        {
            // 画面遷移
            UnitySceneManager.LoadMenu(m_BackMenu, null, true);
        });
    }

    /// <summary>
    /// Releases each collected sprite key; the list itself is left as it is afterwards.
    /// </summary>
    private void OnDestroy()
    {
        // リソースの解放
        if (m_ResourceKeyList != null)
        {
            for (int i = 0; i < m_ResourceKeyList.Count; i++)
            {
                SpriteLoader.ReleaseAsset(m_ResourceKeyList[i]);
            }
        }
    }
}
