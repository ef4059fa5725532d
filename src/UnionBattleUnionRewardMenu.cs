/*
 * Shows an event's union win and loss reward lists as two tabs. It requests both lists from the
 * server, preloads each entry's icon and text, waits one second, then builds both lists and opens
 * the tab the response marks as won or lost. The tabs share one screen position: the shown list
 * sits at the origin and the other is pushed sideways. Card rewards cache their sprite and display
 * name by card id, so repeat loads reuse them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// 連合戦：軍報酬
public class UnionBattleUnionRewardMenu : MenuEventRewardListBase
{
    [SerializeField, Header("--軍勝利報酬リスト")]
    private ItemListCreator m_UnionWinRewardList;

    [SerializeField, Header("--軍勝利報酬アイテム")]
    private RectTransform m_UnionWinRewardItem;

    [SerializeField, Header("--軍敗北報酬リスト")]
    private ItemListCreator m_UnionLoseRewardList;

    [SerializeField, Header("--軍敗北報酬アイテム")]
    private RectTransform m_UnionLoseRewardItem;

    [SerializeField, Header("--トグルグループ")]
    private ToggleGroupContents m_ToggleGroup;

    // 勝利報酬データ
    private List<AchievementRankReward> m_WinRewardListData = new List<AchievementRankReward>();

    // 敗北報酬データ
    private List<AchievementRankReward> m_LoseRewardListData = new List<AchievementRankReward>();

    // カードのスプライトリスト
    private Dictionary<uint, Sprite> m_CardSpriteList = new Dictionary<uint, Sprite>();

    // 表示ネーム
    private Dictionary<uint, string> m_RankingNameList = new Dictionary<uint, string>();

    // カードの報酬種別
    private const int PRESENT_TYPE_CARD = 3;

    /// <summary>
    /// メニューカード背景をもとに戻す
    /// </summary>
    protected override void BackCardStatus()
    {
        // Restarts icon and text loading for both stored lists so each entry gets its image again.
        // The empty callbacks mean nothing waits for these loads to finish.
        StartCoroutine(LoadResourceRankingItem(m_WinRewardListData, () => {}));
        StartCoroutine(LoadResourceRankingItem(m_LoseRewardListData, () => {}));
    }

    /// <summary>
    /// 報酬リスト リクエスト呼び出し
    /// </summary>
    protected override void ApiReq()
    {
        var parameters = new Hashtable();
        parameters["mstEventSupporterID"] = eventId;

        // Only the success path is handled. The null argument passes no failure handler, so on
        // failure ApiSuccess never runs.
        Api.Request("eventSupporter/unionRewardList", parameters,
            result =>
            {
                // APIが成功した後の処理
                StartCoroutine(ApiSuccess(result));
            }, null);
    }

    /// <summary>
    /// APIが成功した後の処理
    /// </summary>
    private IEnumerator ApiSuccess(object result)
    {
        DataReader responseData = new DataReader(result);

        RewardListType tab = RewardListType.WIN_LIST;

        // When the response has no winFlg key, the win tab stays the default. A winFlg of 1 picks
        // the win tab, and any other value picks the loss tab.
        if (responseData.HasDataKey("winFlg"))
        {
            tab = responseData.GetValue<int>("winFlg") == 1 ? RewardListType.WIN_LIST : RewardListType.LOSE_LIST;
        }


        m_WinRewardListData = responseData.GetObjectList<AchievementRankReward>("winUnionRewardList");
        m_LoseRewardListData = responseData.GetObjectList<AchievementRankReward>("loseUnionRewardList");
        ChangePeriodLbl(responseData.GetValue<string>("receive_time"));

        // Both loads start side by side and are not awaited. The fixed one-second wait below is
        // the only gap before the lists are built from this data.
        StartCoroutine(LoadResourceRankingItem(m_WinRewardListData, () => { }));
        StartCoroutine(LoadResourceRankingItem(m_LoseRewardListData, () => { }));

        // 1秒待つ
        yield return new WaitForSeconds(1f);

        m_ToggleGroup.ToggleStateChanged += OnTabChange;
        // Subscribe before building the lists so tab clicks switch lists. The reset with index 0
        // runs before the manual toggle setup below.
        m_ToggleGroup.ResetChildReference(0u);

        // 軍リスト生成
        m_UnionWinRewardList.Init(m_WinRewardListData.Count, m_UnionWinRewardItem, (num, o) =>
        {
            o.GetComponent<MenuRewardRankingListItem>().Init(eventId, m_WinRewardListData[num], ReceiveCall,
                MenuRewardRankingListItem.RankingRewardType.UnionBattleUnionReward);
        }, null, true);

        m_UnionLoseRewardList.Init(m_LoseRewardListData.Count, m_UnionLoseRewardItem, (num, o) =>
        {
            o.GetComponent<MenuRewardRankingListItem>().Init(eventId, m_LoseRewardListData[num], ReceiveCall,
                MenuRewardRankingListItem.RankingRewardType.UnionBattleUnionReward);
        }, null, true);


        // トグル状態を設定し、アイテム一覧の開始位置を調整
        for (int i = 0; i < m_ToggleGroup.Toggles.Length; i++)
        {
            // The enum values match the toggle indices (0 is win, 1 is loss). The property sets
            // each toggle without firing its change event, so OnTabChange is called by hand on the
            // next line.
            m_ToggleGroup.Toggles[i].IsOnNotCallOnValueChange = (int)tab == i;
        }
        OnTabChange(true, true, (int)tab);
        // Scrolls each list toward its entries. Both lists are scrolled, not only the visible one,
        // so switching tabs later already shows the right spot.
        ListMoveRankingRewardReceiveItem(m_WinRewardListData, m_UnionWinRewardList);
        ListMoveRankingRewardReceiveItem(m_LoseRewardListData, m_UnionLoseRewardList);
        ScreenManager.FadeIn(() => ScreenManager.IsFading = false);
    }

    /// <summary>
    /// 報酬受け取りボタンが押された時にコールするメソッド
    /// </summary>
    private void ReceiveCall(object _result, params RewardPresentEntry[] _data)
    {
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("id", eventId);
        // Adds the event id to the parameters so this menu can be reopened for the same event
        // after the reward is received.
        ReceiveReward(_result, SceneId.UnionBattleUnionRewardList, param, _data);
    }

    /// <summary>
    /// タブの切り替わりの処理
    /// </summary>
    private void OnTabChange(bool isOn, bool changeValue, int num)
    {
        // Toggles also report turning off. Only the toggle being turned on selects a list, and
        // indices other than 0 and 1 do nothing.
        if (!isOn) return;

        switch (num)
        {
            case 0:
                WinRewardListShow();
                break;

            case 1:
                LoseRewardListShow();
                break;
        }
    }

    /// <summary>
    /// 勝利報酬リストの表示
    /// </summary>
    private void WinRewardListShow()
    {
        m_UnionWinRewardList.transform.localPosition = Vector3.zero;
        // The hidden list is not deactivated. It is moved 1334 units along x, off the visible
        // area, while the shown list returns to the origin.
        m_UnionLoseRewardList.transform.localPosition = new Vector3(1334f, 0, 0);
        // Shows the no-reward label when the visible list is empty.
        SetNotRewardLbl(m_WinRewardListData.Count <= 0);
    }

    /// <summary>
    /// 敗北報酬リストの表示
    /// </summary>
    private void LoseRewardListShow()
    {
        m_UnionLoseRewardList.transform.localPosition = Vector3.zero;
        m_UnionWinRewardList.transform.localPosition = new Vector3(1334f, 0, 0);
        SetNotRewardLbl(m_LoseRewardListData.Count <= 0);
    }

    /// <summary>
    /// あいてむのデータを設定（enumerator）
    /// </summary>
    protected override IEnumerator SetLoadItemData(RewardPresentEntry _data, MenuEventRewardListBase.RewardListType _rewardType, System.Action endCall = null)
    {
        // A cache hit needs both the card type and a sprite already stored for this card id. The
        // name is read from the second dictionary without a check, because the load callback
        // always fills both for the same id.
        if (_data.PresentType == PRESENT_TYPE_CARD && m_CardSpriteList.ContainsKey(_data.PresentValue))
        {
            _data.Image = m_CardSpriteList[_data.PresentValue];
            // A cache hit finishes at once, with no yield.
            _data.Text = m_RankingNameList[_data.PresentValue];
            endCall?.Invoke();
        }
        else
        {
            yield return UserSession.LoadItemsByCount((BuildConfig.ItemCategory)_data.PresentType, _data.PresentValue, (path, resourceKey, itemIcon) =>
            {
                if (_data.PresentType == PRESENT_TYPE_CARD)
                {
                    // For card rewards, the text from the loader is replaced by the card's display
                    // name. For example, nickname "A" and card name "B" give "[A]\nB", and an
                    // empty nickname gives just "B".
                    CardMaster cardData = MasterTable<CardMaster>.Lookup(_data.PresentValue.ToString());

                    // If two loads of the same card run before either finishes, the later one
                    // overwrites the cached entry.
                    m_RankingNameList[_data.PresentValue] = !string.IsNullOrEmpty(cardData.Nickname) ?
                        string.Format(RANKING_CARD_NICKNAME_FORMAT, cardData.Nickname, cardData.CardName) :
                        cardData.CardName;
                    m_CardSpriteList[_data.PresentValue] = itemIcon;

                    path = m_RankingNameList[_data.PresentValue];
                }

                _data.Image = itemIcon;
                _data.Text = path;
                // Each loaded resource key is recorded in the shared list, so the base class can
                // track what this menu loaded.
                this.resourceKeyList.Add(resourceKey);
            });
            // Runs only after the load coroutine has finished, so the entry's image and text are
            // already set.
            endCall?.Invoke();
        }
    }

    /// <summary>
    /// メニュータイトル表記 初期化
    /// </summary>
    protected override void CommonUIInit()
    {
        CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutA);
        CommonUI.ShowTitle(CommonUI.ContentCategory.Battle, TextLocalizer.GetText(TextKeys.UnionReward, "軍報酬"));
        CommonUI.ShowHome();
    }

    /// <summary>
    /// 戻るボタン押下時の処理
    /// </summary>
    protected override void OnBack()
    {
        base.OnBack();
        ScreenManager.IsFading = true;
        Dictionary<string, object> _data = new Dictionary<string, object>();
        _data["id"] = eventId;
        // Sets the fading flag before the fade. The main menu then loads with the same event id
        // once the screen has faded out.
        ScreenManager.FadeOut(() => UnitySceneManager.LoadMenu(SceneId.UnionBattleMainMenu, _data, true));
    }

    /// <summary>
    /// メニュー（開放時に必ず呼ばれる関数）
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();
    }

    /// <summary>
    /// {0} is the nickname in brackets and {1} is the card name on the next line.
    /// </summary>
    private static readonly string RANKING_CARD_NICKNAME_FORMAT = "[{0}]\n{1}";

    /// <summary>
    /// Tab order for the toggle group. The numeric values are used directly as toggle indices.
    /// </summary>
    private enum RewardListType
    {
        WIN_LIST = 0,
        LOSE_LIST = 1
    }
}
