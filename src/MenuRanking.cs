/*
 * Runs a Unity menu that shows an event ranking as a list that loads more rows as the user
 * scrolls. Init reads the ranking type and event id, then requests the first page through
 * OnTapSortButton; later pages go through RankingRequest into AddApiSuccess, which filters rows to
 * the selected band and either rebuilds the list or merges the page with CombineList. OnUpdate
 * runs once for each list item, and at the top or bottom edge of the loaded rows it asks for the
 * neighbouring page. The methods share m_Data (the latest response), m_UserDataList (loaded rows
 * in list order) and m_NowSelectIndex. GetNowSort and DispUpdate read m_Data, so they need a
 * response to have arrived first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class MenuRanking : BaseMenu
{
    /// <summary>
    /// サーバーから貰ってくるランキングリクエストの一回分の数
    /// </summary>
    private const long APIRANKINGNUM = 150;

    /// <summary>
    /// Shown only while choice index 0 is selected; the other indices show m_TitleRankRoot instead.
    /// </summary>
    [SerializeField]
    [Header("--タイトル")]
    private Text m_Title;

    /// <summary>
    /// Receives the selected band's Start formatted with TITLE_RANKFORMAT; m_TitleRankEnd gets End
    /// with the same format.
    /// </summary>
    [SerializeField]
    private Text m_TitleRankStart;

    [SerializeField]
    private Text m_TitleRankEnd;

    [SerializeField]
    private GameObject m_TitleRankRoot;

    /// <summary>
    /// Rebuilt by AddApiSuccess with the row count, the m_ListItem template and OnUpdate as the
    /// per-item callback.
    /// </summary>
    [SerializeField]
    [Header("--ランキングリスト")]
    private ItemListCreator m_List;

    [Header("--ランキングリストアイテム")]
    [SerializeField]
    private RectTransform m_ListItem;

    /// <summary>
    /// Turned on by DispUpdate whenever no rows are loaded.
    /// </summary>
    [SerializeField]
    [Header("")]
    private GameObject m_NotUserText;

    /// <summary>
    /// Together with m_ScrollRect, this is enabled again when a page request starts; Initend
    /// watches its value to detect that scrolling has stopped.
    /// </summary>
    [SerializeField]
    [Header("--スクロールバー")]
    private Scrollbar m_Scrollbar;

    [Header("--スクロールバー")]
    [SerializeField]
    private ScrollRect m_ScrollRect;

    /// <summary>
    /// ランキングの種類
    /// </summary>
    private RankingType m_Type;

    /// <summary>
    /// 対象のイベント
    /// </summary>
    private uint m_EventId;

    /// <summary>
    /// ランキングデータ
    /// </summary>
    private RecordLoader m_Data;

    /// <summary>
    /// APIリクエスト中か
    /// </summary>
    private bool isReqNow = false;

    /// <summary>
    /// 最初のランキングの更新が終わっているか
    /// </summary>
    private bool isInitEnd = false;

    /// <summary>
    /// 現在選ばれてるランキングのソート
    /// </summary>
    private int m_NowSelectIndex = 0;

    /// <summary>
    /// ランキングのデータリスト
    /// </summary>
    private List<EventRaidRanking> m_UserDataList = new List<EventRaidRanking>();

    /// <summary>
    /// リクエスト先API
    /// </summary>
    private static readonly string[] API_NAME =
    {
        "eventRaid/ranking",
        "eventSupporter/userRanking",
        "Etc",
    };

    /// <summary>
    /// イベントIDに対応するキー名
    /// </summary>
    private static readonly string[] EVENT_KEY_NAME =
    {
        "mstEventRaidID",
        "mstEventSupporterID",
        "Etc",
    };

    /// <summary>
    /// ランキングの種類別レイアウト
    /// </summary>
    private static readonly CommonUI.LayoutKind[] LAYOUT =
    {
        CommonUI.LayoutKind.LayoutD,
        CommonUI.LayoutKind.LayoutA,
    };

    /// <summary>
    /// 戻り先の画面
    /// </summary>
    private static readonly SceneId[] BACK_MENU =
    {
        SceneId.MenuCoopMain,
        SceneId.UnionBattleMainMenu,
    };

    /// <summary>
    /// タイトルメニュー名
    /// </summary>
    private const string TITLE_MENU = "coop_title";

    /// <summary>
    /// タイトルのフォーマット名(順位帯/ボーダータイトルで共通)
    /// </summary>
    private const string TITLE_RANKFORMAT = "coop_ranking_title";

    /// <summary>
    /// カードサムネイル一覧
    /// </summary>
    private Dictionary<uint, Sprite> m_CardThumDic;

    /// <summary>
    /// アイコンのUIキャッシュリスト
    /// </summary>
    private List<ulong> m_uKeyList;

    /// <summary>
    /// スクロールバー選択コルーチン
    /// </summary>
    private Coroutine m_ScrollShowCoro;

    /// <summary>
    /// 設定し直しが必要か
    /// </summary>
    private bool m_IsReInit = false;

    /// <summary>
    /// Restores the shared UI that this menu changed, then releases every sprite key recorded in
    /// m_uKeyList.
    /// </summary>
    private void OnDestroy()
    {
        CommonUI.HideSp();
        CommonUI.ShowFooter();
        CommonUI.HideHome();

        for (int i = 0; i < m_uKeyList.Count; i++)
        {
            SpriteLoader.ReleaseAsset(m_uKeyList[i]);
        }
    }

    /// <summary>
    /// メニューの初期化処理
    /// </summary>
    /// <param name="hash">遷移時に渡されるパラメータ</param>
    public override void Init(Dictionary<string, object> hash)
    {
        base.Init(hash);

        // When returning from the icon detail screen, the type, id, rows and list are kept as they
        // are, and the screen only fades back in.
        if (hash.ContainsKey("cardStatus"))
        {
            // アイコン詳細からの戻りの時
            ScreenManager.FadeIn(() =>
            {
                ScreenManager.IsTransitioning = false;
            });
        }
        else
        {
            // 渡された引数から画面を初期化
            m_Type = ParamReader.GetValue(hash, "type", RankingType.Coop);
            // A missing "id" becomes 0U, and that value is sent as the event key in every request.
            m_EventId = ParamReader.GetValue(hash, "id", 0U);

            m_uKeyList = new List<ulong>();
            m_CardThumDic = new Dictionary<uint, Sprite>();
            m_NowSelectIndex = 0;
            // Index 0 is the "own band" choice (see GetNowSort); m_Data is still null here, so
            // this first request is sent with rank 0.
            OnTapSortButton(m_NowSelectIndex, () =>
            {
                ScreenManager.FadeIn(() =>
                {
                    ScreenManager.IsTransitioning = false;
                });
                // OnUpDateCoro does no paging until this flag is set, so list items built during
                // the first load never trigger requests.
                isInitEnd = true;
            });
        }

        // 共通UIの設定
        CommonUI.SetButtonLayout(LAYOUT[(int)m_Type]);
        // LAYOUT and BACK_MENU have two entries each, while API_NAME and EVENT_KEY_NAME have
        // three; each of these arrays is indexed by m_Type's integer value.
        CommonUI.ShowTitle(
            CommonUI.ContentCategory.Battle,
            TextLocalizer.GetText(TITLE_MENU)
        );
        CommonUI.ShowHome();
    }

    /// <summary>
    /// ランキング情報のリクエスト
    /// </summary>
    private void RankingRequest(uint rank, Action<object> endCall)
    {
        Hashtable data = new Hashtable();
        // The request key name depends on the ranking type, and the value sent is always
        // m_EventId.
        data[EVENT_KEY_NAME[(int)m_Type]] = m_EventId;
        data["rank"] = rank;

        Api.Request(API_NAME[(int)m_Type], data, endCall, null);
    }

    /// <summary>
    /// 表示する要素を選択中のランキング指標によって変更
    /// </summary>
    private void DispUpdate()
    {
        // Index 0 uses the plain title; any other index shows its band limits, taken from
        // m_Data.Choices at that same index.
        if (m_NowSelectIndex == 0)
        {
            m_Title.gameObject.SetActive(true);
            m_TitleRankRoot.SetActive(false);
        }
        else
        {
            m_Title.gameObject.SetActive(false);
            m_TitleRankRoot.SetActive(true);

            var rankFormat = TextLocalizer.GetText(TITLE_RANKFORMAT);
            m_TitleRankStart.text = string.Format(rankFormat, NumberFormatter.Format(m_Data.Choices[m_NowSelectIndex].Start));
            m_TitleRankEnd.text = string.Format(rankFormat, NumberFormatter.Format(m_Data.Choices[m_NowSelectIndex].End));
        }
        m_NotUserText.SetActive(m_UserDataList == null || m_UserDataList.Count == 0);
    }

    /// <summary>
    /// リクエスト成功時_指定されたフラグにUpdate前で登録
    /// </summary>
    /// <param name="result">受け取るデータ</param>
    /// <param name="isUpper">更新中のリストのupper側か</param>
    private void AddApiSuccess(object result, bool isUpper)
    {
        // RemoveOutOgRange below still uses the previous m_Data through GetNowSort, because m_Data
        // is replaced only after the merge.
        RecordLoader rankingData = new RecordLoader(result);

        // 現在選ばれているソートのデータのみを使用
        List<EventRaidRanking> saveData = RemoveOutOgRange(rankingData.Items);
        // If no row falls inside the band, the list is left as it is, but m_Data is still replaced
        // and the display refreshed.
        if (saveData.Count > 0)
        {
            // ソートの切り替えが行われているならリストを作り直す
            if (rankingData.Label != m_Data.Label)
            {
                // A different Label means a different sort, so the loaded rows are replaced, their
                // icons loaded and the list widget rebuilt with the new count.
                m_UserDataList.Clear();
                m_UserDataList = new List<EventRaidRanking>();
                m_UserDataList = saveData;
                StartCoroutine(CardResourceLoad(m_UserDataList));
                m_List.Init(m_UserDataList.Count, m_ListItem, OnUpdate, null, false);
            }
            else
            {
                // 画面のリストに追加
                m_List.AddList(CombineList(isUpper, rankingData), isUpper);
            }
        }
        m_Data = rankingData;

        // 表示の更新
        DispUpdate();
    }

    /// <summary>
    /// 既存のリストと新規リクエストで取得したリストの結合
    /// </summary>
    /// <param name="isUpper">既存のリストの後に追加するか</param>
    /// <param name="newData">新規リクエストで取得したデータ</param>
    /// <returns>追加したユーザー数</returns>
    private int CombineList(bool isUpper, RecordLoader newData)
    {
        List<EventRaidRanking> newDataList = null;
        int newDataNum = 0;

        // Upper case: the new page sits above the current first row. Its tail can overlap that
        // row, so the overlap is cut off by count. This treats RecordIds as consecutive integers
        // in list order.
        if (isUpper)
        {
            if (m_UserDataList[0].RecordId
                <= newData.Items[newData.Items.Count - 1].RecordId)
            {
                // Example: the first loaded RecordId is 300 and the page ends at 305, so 305 - 300
                // + 1 = 6 trailing items (300..305) are removed.
                int rmvNum = (int)(newData.Items[newData.Items.Count - 1].RecordId - m_UserDataList[0].RecordId) + 1;
                newData.Items.RemoveRange(newData.Items.Count - rmvNum, rmvNum);
            }

            newDataList = RemoveOutOgRange(newData.Items);
            newDataNum = newDataList.Count;
            StartCoroutine(CardResourceLoad(newDataList));

            // The new rows go in front, and the old rows follow in their existing order.
            newDataList.AddRange(m_UserDataList.ToArray());
            m_UserDataList = newDataList;
        }
        else
        {
            // Lower case: the page may start at or before the current last row. Example: the last
            // RecordId is 450 and the page starts at 440, so 450 - 440 + 1 = 11 leading items are
            // dropped.
            if (m_UserDataList[m_UserDataList.Count - 1].RecordId
                >= newData.Items[0].RecordId)
            {
                int rmvNum = (int)(m_UserDataList[m_UserDataList.Count - 1].RecordId - newData.Items[0].RecordId) + 1;
                newData.Items.RemoveRange(0, rmvNum);
            }

            newDataList = RemoveOutOgRange(newData.Items);
            newDataNum = newDataList.Count;
            StartCoroutine(CardResourceLoad(newDataList));

            m_UserDataList.AddRange(newDataList.ToArray());
        }

        // This is the count after filtering to the band, not the page size.
        return newDataNum;
    }

    /// <summary>
    /// ランキングリストのアイテム生成時のコールバック
    /// </summary>
    /// <param name="num">リストのアイテム生成順</param>
    /// <param name="obj">リストのオブジェクト</param>
    public void OnUpdate(int num, GameObject obj)
    {
        //初期化
        StartCoroutine(OnUpDateCoro(num, obj));

    }

    IEnumerator OnUpDateCoro(int num, GameObject obj)
    {
        if (obj != null)
        {
            // The index is used as the object name, so a recycled item can be identified by its
            // row.
            obj.name = num.ToString();
        }

        //リクエスト中はすべて消す
        if (isReqNow)
        {
            obj.SetActive(false);
            yield break;
        }

        //アクティブの判定だけとる
        bool isActive = false;

        // 次のリクエストを送るかの判定
        if (m_UserDataList.Count > 0 && m_UserDataList.Count <= num) //下
        {
            var point = 0U;
            for (int i = m_UserDataList.Count - 2; i >= 0; i--)
            {

                if (m_UserDataList[m_UserDataList.Count - 1].Rank == m_UserDataList[i].GetRank())
                {
                    point++;
                }
            }
            isActive = m_UserDataList[m_UserDataList.Count - 1].Rank + point < GetNowSort().FetchEnd();
        }

        // Paging needs the first load to be finished, at least two rows and m_IsReInit to be
        // false. It fires at the bottom while isActive holds, or at index 0 while the first row's
        // IsUpLimitEnabled() is false.
        if (isInitEnd && m_UserDataList != null && m_UserDataList.Count > 1 && !m_IsReInit)
        {
            if ((m_UserDataList.Count <= num && isActive) || (0 >= num && !m_UserDataList[0].IsUpLimitEnabled()))
            {
                obj.SetActive(true);
                ScreenManager.SetInputLock(false);
                m_Scrollbar.enabled = true;
                m_ScrollRect.enabled = true;

                isReqNow = false;

                // Any Initend still waiting from the previous page is stopped before a new one
                // starts.
                if (m_ScrollShowCoro != null)
                {
                    StopCoroutine(m_ScrollShowCoro);
                    m_ScrollShowCoro = null;
                }

                //ランキングのアイテムを受け取る準備
                uint tRank;
                if (0 >= num)
                {
                    // APIRANKINGNUM / 2 is 75 in integer division. Example: the first Rank is 400
                    // and the second row's GetRank() is 401. If 250 is not below
                    // ObtainStartFlag(), the request starts at 326, so the page overlaps rows
                    // already loaded and CombineList trims them.
                    tRank = (m_UserDataList[0].Rank - APIRANKINGNUM) < GetNowSort().ObtainStartFlag()
                        ? GetNowSort().ObtainStart() : (uint)(m_UserDataList[1].GetRank() - APIRANKINGNUM / 2);
                }
                else
                {
                    // Downward pages start one rank after the last loaded row.
                    tRank = m_UserDataList[m_UserDataList.Count - 1].GetRank() + 1U;
                }
                //アイテムのリスト更新
                if (num == 0)
                {
                    obj.GetComponent<MenuRankingItem>().Init(m_UserDataList[num],
                        m_UserDataList[num].RecordId == m_Data.PrimaryValue, m_Type);
                }

                // お願い
                RankingRequest(tRank, result =>
                {
                    // num <= 0 selects the upper merge. After merging, the item is filled only if
                    // its index now falls within the loaded rows.
                    AddApiSuccess(result, 0 >= num);

                    if (0 <= num && num < m_UserDataList.Count)
                    {
                        obj.GetComponent<MenuRankingItem>().Init(m_UserDataList[num],
                            m_UserDataList[num].RecordId == m_Data.PrimaryValue, m_Type);
                    }

                    isReqNow = false;

                    m_ScrollShowCoro = StartCoroutine(Initend());
                });

                yield break;
            }
        }
        // Every loaded index, from 0 upward, that the paging branch above did not take is filled
        // here.
        if (0 <= num && m_UserDataList.Count > num)
        {
            if (obj != null)
            {
                obj.SetActive(true);
                obj.GetComponent<MenuRankingItem>().Init(m_UserDataList[num],
                        m_UserDataList[num].RecordId == m_Data.PrimaryValue, m_Type);
            }
        }
        else
        {
            if (obj != null)
            {
                obj.SetActive(false);
            }
        }
        yield break;
    }

    /// <summary>
    /// リクエスト開始が始められるようになる判定を作る準備
    /// </summary>
    IEnumerator Initend()
    {
        //下まで持っていく
        m_Scrollbar.value = 0;

        // tNow gathers frame time while the scrollbar value stays unchanged, and any change resets
        // it to zero.
        float tNow = 0;
        float lastNum = m_Scrollbar.value;

        while (true)
        {
            //INDEX画面の初回起動時のパネル振りの処理で初回データが来た後にリクエストが始まるように
            //また、スクロールバーを動かさなかったらスクロールが終了したと判定を出しリクエストが始まるように
            if (ScreenManager.IsPanelReady || tNow > 0.5f)
            {
                isReqNow = false;
                break;
            }

            tNow += Time.deltaTime;
            if (lastNum != m_Scrollbar.value)
            {
                tNow = 0;
            }
            lastNum = m_Scrollbar.value;

            yield return null;
        }
        yield break;
    }

    /// <summary>
    /// 選ばれてるソートの範囲外のユーザーは削除
    /// </summary>
    /// <param name="_dataList">ランキングデータ</param>
    private List<EventRaidRanking> RemoveOutOgRange(List<EventRaidRanking> _dataList)
    {
        // A new list is returned with the input order kept; rows are kept when their Rank lies
        // within the band's Start..End, both limits included. Empty input gives an empty list.
        List<EventRaidRanking> newData = new List<EventRaidRanking>();

        for (int i = 0; i < _dataList.Count; i++)
        {
            if (_dataList[i].Rank >= GetNowSort().Start
                && _dataList[i].Rank <= GetNowSort().End)
            {
                newData.Add(_dataList[i]);
            }
        }
        return newData;
    }

    /// <summary>
    /// 現在のランキングソート設定取得
    /// </summary>
    private DisplayRangeRecord GetNowSort()
    {
        int tmpNum = m_NowSelectIndex;

        // 特例:自分の順位帯に調整
        if (m_NowSelectIndex == 0)
        {
            // With overlapping bands the last matching choice wins; if no band contains
            // SecondaryValue, Choices[0] itself is used. Example: SecondaryValue 1234 with bands
            // 1–100, 101–1000 and 1001–5000 selects the third band.
            for (int i = 0; i < m_Data.Choices.Count; i++)
            {
                if (m_Data.Choices[i].Start <= m_Data.SecondaryValue
                    && m_Data.SecondaryValue <= m_Data.Choices[i].End)
                {
                    tmpNum = i;
                }
            }
        }

        return m_Data.Choices[tmpNum];
    }

    /// <summary>
    /// ソート選択ボタン
    /// </summary>
    public void OnClickSort()
    {
        // サウンドのセットと再生
        SoundManager.PlaySE(1u, false);

        // ポップアップを作る
        PopupManager.ShowPopupRankingSort(m_Data, m_NowSelectIndex, OnTapSortButton);
    }

    /// <summary>
    /// ソートボタンのタッチ内容
    /// </summary>
    /// <param name="_num">選択中のソートの配列インデックス</param>
    private void OnTapSortButton(int _num)
    {
        // The popup calls this overload, so a sort picked by the user has no completion callback.
        OnTapSortButton(_num, null);
    }
    private void OnTapSortButton(int _num, Action end)
    {
        // 現状の選択肢の更新
        m_NowSelectIndex = _num;

        // リストの初期化
        m_UserDataList.Clear();
        // Rows are dropped before the reply, so a stale merge cannot mix bands.
        m_UserDataList = new List<EventRaidRanking>();

        // ランキングのリクエスト
        Hashtable data = new Hashtable();
        data[EVENT_KEY_NAME[(int)m_Type]] = m_EventId;
        // The first request has no choices yet and sends rank 0; later requests start at the
        // chosen band's Start.
        data["rank"] = (m_Data != null ? m_Data.Choices[_num].Start : 0);

        // The reply takes the player's band and record from m_Data before the rows are filtered.
        CardListHandler handler = new CardListHandler { RequestParams = data, onComplete = end, Owner = this };
        Api.Request(API_NAME[(int)m_Type], data, handler.HandleRankResponse, null);

    }

    protected override void OnBack()
    {
        base.OnBack();

        // The event id goes back to the previous menu, and the scene loads only after the fade-out
        // finishes.
        ScreenManager.IsTransitioning = true;
        Dictionary<string, object> hash = new Dictionary<string, object>();
        hash["id"] = m_EventId;
        ScreenManager.FadeOut(() =>
        {
            UnitySceneManager.LoadMenu(BACK_MENU[(int)m_Type], hash, true);
            ScreenManager.IsTransitioning = false;
        });
    }

    /// <summary>
    /// ほしいリストのカードサムネイルを全てロードし辞書に登録
    /// </summary>
    /// <param name="_dataList">_dataList</param>
    private IEnumerator CardResourceLoad(List<EventRaidRanking> _dataList)
    {
        // 複数回同じカードを読み込まないように
        HashSet<uint> cardIds = new HashSet<uint>(); //icon id
        // HashSets drop duplicates, so each icon or stamp id is requested once per call; ids of 0
        // are skipped.
        HashSet<uint> stampIds = new HashSet<uint>();

        for (int i = 0; i < _dataList.Count; i++)
        {
            //icon
            if (_dataList[i].Profile.IconId != 0)
            {
                cardIds.Add(_dataList[i].Profile.IconId);
            }
            //stamp
            if (_dataList[i].Profile.StampId != 0)
            {
                stampIds.Add(_dataList[i].Profile.StampId);
            }
        }

        // There is no yield before the end, so the whole load request is issued during
        // StartCoroutine itself.
        if (cardIds != null && stampIds != null)
            ResourceManager.LoadIconResources(cardIds, stampIds);

        yield break;
    }
}
