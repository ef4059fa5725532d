/*
 * Runs a deck (unit) editing screen. On init it reloads every deck and owned card from the server,
 * except when coming back from the card selection screen, then applies any card picked there and
 * builds one card list per deck, showing only the current deck. m_EditingCards is the unsaved
 * working copy of the shown deck, while UserSession holds the last server state. IsChangedUnit
 * compares the two, and Save sends the working copy and reloads. A card click stores its slot in
 * m_ReplaceIndex, which ReplaceCardParam later uses to place the chosen card.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;
using System.Linq;


//=====================================================================
//[UnitEditGroup]
//ユニット編集を行う画面の処理です。
//部隊（デッキ）の切り替えを現在フリックで行う仕様になっているため、
//現在表示しない部隊はnon_activeになります。
//=====================================================================
public class UnitEditGroup : MonoBehaviour {
    //カード１枚単位のものではなく、カード一覧を生成するもの
    [SerializeField]
    [Header("--カード一覧")]
    CardList m_CardListPrefab;
    //カード一覧を入れる親オブジェ
    [SerializeField]
    [Header("--カード一覧の親オブジェ")]
    Transform m_CardListRoot;
    //部隊Noの表示テキスト
    [Header("--部隊番号")]
    [SerializeField]
    Text m_UnitNum;
    //総合力のラベル
    [SerializeField]
    [Header("--総合力")]
    Text m_TotalPower;
    //CanvasGroup中に本クラスのrectTransformがあるので、取れるように。
    [Header("--CanvasGroup")]
    [SerializeField]
    CanvasGroup m_CanvasGroup;
    //UnitEditMenu.csで記載しているUnitEditアンカー上のゲームオブジェクトと結びつけます。
    //本クラスのGameObjectと同じ位置になるようにUnitEditGroupはインスタンスされます。
    [Header("--メニュー画面のルートオブジェ")]
    [SerializeField]
    Transform m_UnitEditRoot;
    //編集中のカードパラメータは、自分でも持っておく
    List<CardData4> m_EditingCards;
    //差し替えるカードのインデックス
    int m_ReplaceIndex;

    /// <summary>
    /// One CardList per deck, indexed by deck index and sized to the deck count of the first
    /// successful server reply; an entry stays null until that deck's list is first built.
    /// </summary>
    CardList[] m_CardList;

    //本クラスのrectTransformを中身で使いまわす。(アルファ外部操作のため)
    RectTransform m_RectTransform;
    public RectTransform rectTransform
    {
        get
        {
            // Looked up on first access and cached for later calls.
            if (m_RectTransform == null)
            {
                m_RectTransform = GetComponent<RectTransform>();
            }

            return m_RectTransform;
        }
    }
    /// <summary>
    /// 現在参照して見ているデッキのインデックス。
    /// </summary>
    public int nowDeckIndex { get; private set; }

    public float alpha
    {
        get
        {
            return m_CanvasGroup.alpha;
        }
        set
        {
            m_CanvasGroup.alpha = value;
        }
    }

    void OnDestroy()
    {
        // Cached lists for hidden decks are detached from this object by SwitchUnit, so they are
        // not destroyed along with it and must be destroyed here.
        for (int i = m_CardList.Length - 1; i >= 0; i--)
        {
            if (m_CardList[i] != null)
            {
                Destroy(m_CardList[i].gameObject);
            }
        }
    }

    /// <summary>
    /// 初期化処理
    /// </summary>
    /// <returns></returns>
    public YieldInstruction Init(CardData4 selectedCard)
    {
        // The coroutine is returned so a caller can yield until every card list is built and the
        // current deck is shown.
        return StartCoroutine(InitCoroutine(selectedCard));
    }
    IEnumerator InitCoroutine(CardData4 selectedCard)
    {
        // Restores the deck chosen last time, falling back to deck 0 when nothing was stored.
        nowDeckIndex = PlayerPrefsHelper.GetIntPref(PrefKey.SelectingDeckIndex, 0);

        //カード選択画面から戻ってきた場合以外は、ユニット情報をサーバーから取得し直す
        if (UnitySceneManager.GetMenuLog(1) != SceneId.CardSelectBase)
        {
            // ReqUnitList finishes on both success and error; only a successful non-null reply
            // fills m_EditingCards and m_CardList.
            yield return ReqUnitList();

            //取得できなかった場合は初期化を中断する
            if (m_EditingCards == null || m_CardList == null)
            {
                // If the request failed, both fields are still null and the rest of init would
                // have nothing to work on.
                yield break;
            }
        }

        //カードを差し替える
        if (selectedCard != null)
        {
            // Applied before the loop below, so the chosen card is also resolved against the owned
            // cards.
            ReplaceCardParam(selectedCard);
        }

        //所持カードに無い場合は、なしのカードを入れておく。
        for (int i = 0; i < m_EditingCards.Count; i++)
        {
            // Each slot is swapped for the owned card with the same master id, which also
            // refreshes its data; a slot with no matching owned card becomes an empty new
            // CardData4.
            var card = UserSession.UserCards.FirstOrDefault(Card => Card.masterCardId == m_EditingCards[i].masterCardId);
            m_EditingCards[i] = card ?? new CardData4();
        }

        //生成が終わるまで待つための残り件数
        int pendingCount = 0;

        for (int i = 0; i < m_CardList.Length; i++)
        {
            //表示する部隊は必ずEditingの内容で生成し直す。
            if (i == nowDeckIndex)
            {
                pendingCount++;
                // The shown deck is always rebuilt from m_EditingCards, because that copy may hold
                // a card picked on the selection screen that the server does not have yet.
                CreateEditedCardList(() => pendingCount--);
            }
            //初めて開く部隊には、カード一覧を必ず新規生成する
            else if (m_CardList[i] == null)
            {
                pendingCount++;
                // Each build increments pendingCount before starting and decrements it in its
                // finish callback; with the shown deck plus two decks never opened, the count
                // starts at 3 and reaches 0 once all three report back.
                CreateCardList(UserSession.GetNowUnit(i), i, () => pendingCount--);
            }
        }

        yield return new WaitWhile(() => pendingCount > 0);

        //横スクロールは無効にする
        for (int i = 0; i < m_CardList.Length; i++)
        {
            // Every entry is non-null here, since the loop above built each null entry and the
            // shown deck.
            m_CardList[i].GetItemListCreator.GetScrollRectEx().horizontal = false;
        }

        // Shows the current deck, saves its index to prefs and refreshes the labels.
        SwitchUnit(nowDeckIndex);
    }

    /// <summary>
    /// 全デッキ参照するカード一覧をサーバーへ問い合わせる。
    /// </summary>
    CustomYieldInstruction ReqUnitList()
    {
        // Cleared by both the success and the error callback, so the returned wait always ends
        // once the request answers.
        bool isWait = true;

        Hashtable ht = new Hashtable();
        //userIDを通信パラメータにいれる
        ht["userID"] = UserSession.UserId;
        ht["deckID"] = UserSession.UserId;

        Api.Request("unit/unitList", ht,
            (result) =>
            {
                SuccessUnitList(result);
                isWait = false;
            },
            () =>
            {
                isWait = false;
                return null;
            }
        );

        // The WaitWhile is checked each frame until one of the callbacks clears isWait.
        return new WaitWhile(() => isWait);
    }
    /// <summary>
    /// カード一覧のサーバー通信成功時
    /// 照会して得たデータ（全デッキ参照）をUserSessionに格納して初期化しておく。
    /// 編集中カードリストは、nowDeckIndexにあたるものを参照する。
    /// </summary>
    /// <param name="result"></param>
    void SuccessUnitList(object result)
    {
        if (result != null)
        {
            var data = new DataReader(result);
            // Replaces the session's decks and owned cards with the reply; IsChangedUnit and
            // CancelUnitChange later treat these as the saved state.
            UserSession.UserDecks = data.GetObjectList<DeckData>("userDeckDataList", null);
            UserSession.UserCards = data.GetObjectList<CardData4>("userCardDataList", null);

            //選択中のデッキIndexが配列の範囲外にならないよう戻す。
            nowDeckIndex = Mathf.Clamp(nowDeckIndex, 0, UserSession.UserDecks.Count - 1);
            // After the clamp a stored index of 4 with three decks becomes 2, and the working copy
            // is reloaded for that deck, discarding any unsaved edits.
            m_EditingCards = UserSession.GetNowUnit(nowDeckIndex);

            if (m_CardList == null)
            {
                // Allocated only once, so later replies, such as the one after Save, keep the
                // already built lists.
                m_CardList = new CardList[UserSession.UserDecks.Count];
            }
        }
    }

    /// <summary>
    /// 現在の編集中のカードリストを使い、カード一覧の表示を生成する。
    /// </summary>
    void CreateEditedCardList(System.Action onFinish = null)
    {
        CreateCardList(m_EditingCards, nowDeckIndex, onFinish);
    }

    /// <summary>
    /// カード一覧の生成
    /// </summary>
    /// <param name="cardParams"></param>
    /// <param name="deckIndex"></param>
    /// <param name="onFinish"></param>
    void CreateCardList(List<CardData4> cardParams, int deckIndex, System.Action onFinish = null)
    {
        //クリック時に呼び出す関数
        List<System.Action<CardGridItem>> onClickCards = new List<System.Action<CardGridItem>>();

        // Each card gets the same click and long-press handlers, one list entry per card.
        for (int i = 0; i < cardParams.Count; i++)
        {
            onClickCards.Add(OnClickCard);
        }

        //長押し時に呼び出す関数
        List<System.Action<CardGridItem>> onLongClickCards = new List<System.Action<CardGridItem>>();

        for (int i = 0; i < cardParams.Count; i++)
        {
            onLongClickCards.Add(OnLongClickCard);
        }

        bool newCreate = false;

        //初めて生成する場合
        if (m_CardList[deckIndex] == null)
        {

            // Built only the first time a deck is shown; later calls reuse the cached list and
            // only update its contents.
            CardList cardList = Instantiate(m_CardListPrefab);
            cardList.GetScrollRectSe.m_bEndlessMode = false;

            //登録
            m_CardList[deckIndex] = cardList;

            newCreate = true;
        }

        // Activated before it is filled, both for a new list and for a cached one.
        m_CardList[deckIndex].gameObject.SetActive(true);

        //表示
        if (newCreate)
        {
            // A new list is created from scratch, while an existing one is updated in place; both
            // pass onFinish through, which callers use to count down or unlock the screen.
            m_CardList[deckIndex].UserListCreate(
                cardParams,
                onClickCards,
                5,
                onLongClickCards,
                onFinish,
                false
            );
        }
        else
        {
            m_CardList[deckIndex].UserListUpdate(
                cardParams,
                onClickCards,
                5,
                onLongClickCards,
                onFinish
            );
        }
    }

    /// <summary>
    /// スイッチを入れ替えるattribute
    /// </summary>
    public void OnSwitchDisp()
    {
        //前に参照していた部隊はOFFに
        m_CardList[0].OnDispAddChange(true);

        // Deck 0 is passed true and every other deck false, so every entry of m_CardList must
        // already exist.
        for (int i = 1; i < m_CardList.Length; i++)
        {
            m_CardList[i].OnDispAddChange(false);
        }
    }

    /// <summary>
    /// 渡された部隊情報をもとにカード一覧の表示クラスをインスタンス・初期化する。
    /// 部隊の表示切り替え時に呼び出される処理
    /// </summary>
    /// <param name="index"></param>
    public void SwitchUnit(int index, System.Action onFinish = null)
    {
        //フリックによって部隊切り替えが行われた場合
        if (nowDeckIndex != index)
        {
            // Moving to another deck reloads the working copy from the session, so unsaved edits
            // to the previous deck are dropped.
            nowDeckIndex = index;
            m_EditingCards = UserSession.GetNowUnit(nowDeckIndex);
        }

        //総合力を再計算して再表示する
        UpdateTotalPowerLbl();
        //選択中デッキを保存
        PlayerPrefsHelper.SetIntPref(PrefKey.SelectingDeckIndex, nowDeckIndex);

        //表示テキストの更新
        m_UnitNum.text = string.Format(
            TextLocalizer.GetText(HelpTextKind.Menu, "unitedit_unit_number", string.Empty),
            nowDeckIndex + 1
        );

        // Decks never opened have no list yet and are skipped.
        for (int i = 0; i < m_CardList.Length; i++)
        {
            if (m_CardList[i] == null) continue;

            //表示する部隊の時だけアクティブに。
            m_CardList[i].gameObject.SetActive(i == nowDeckIndex);

            //表示する部隊だけキャンバス内に配置する
            if (i == nowDeckIndex)
            {
                //ユニット編集のキャンバス内に配置し、干渉しない位置に動かす。
                m_CardList[i].transform.SetParent(m_CardListRoot, false);
                // Position and scale are reset because SetParent with false keeps the local values
                // from the previous parent.
                m_CardList[i].transform.localPosition = Vector3.zero;
                m_CardList[i].transform.localScale = Vector3.one;
            }
            else
            {
                //キャッシュしている部隊は、非表示にしてキャンバスから離しておく。
                if (m_CardList[i].transform.parent != null)
                {
                    // Hidden decks are moved to the scene root so they leave the edit canvas while
                    // staying cached.
                    m_CardList[i].transform.SetParent(null, false);
                }
            }

        }
    }

    /// <summary>
    /// 部隊編集のデータを保存する
    /// 保存成功後にonFinishが呼び出される
    /// </summary>
    /// <param name="onFinish"></param>
    public void Save(System.Action onFinish = null)
    {
        Hashtable ht = new Hashtable();
        ht["userID"] = UserSession.UserId;
        // The server's deck id is one-based: index 0 is sent as 1.
        ht["deckID"] = nowDeckIndex + 1;

        //送信用にカードを左詰で並べ替え
        m_EditingCards = ArrangementEmptyCard(m_EditingCards);
        //送信用の入力項目を整理
        for (int i = 0; i < m_EditingCards.Count; i++)
        {
            // After compaction [A, empty, B] becomes [A, B, empty] and is sent as mstCardID1=A,
            // mstCardID2=B, mstCardID3=0.
            ht["mstCardID" + (i + 1).ToString()] = m_EditingCards[i].masterCardId;
        }

        //通信中は画面を触らせない
        ScreenManager.isLock = true;

        Api.Request("unit/unitSave", ht,

            (result) =>
            {
                // The reply reloads the session and resets m_EditingCards to the saved deck; the
                // screen is unlocked only after the list is rebuilt from it, and then onFinish
                // runs.
                SuccessUnitList(result);

                CreateEditedCardList(() =>
                {
                    ScreenManager.isLock = false;

                    if (onFinish != null) onFinish();
                });
            },

            () =>
            {
                // On error the screen is unlocked but onFinish is not called.
                ScreenManager.isLock = false;

                return null;
            }
        );
    }

    /// <summary>
    /// カードの表示情報を、新しいパラメータと差し替える。
    /// </summary>
    void ReplaceCardParam(CardData4 selectedCard)
    {
        // If the chosen card already sits in another slot, that slot gets the card from the slot
        // being replaced, so the two cards swap places. With [A,B,C], replace index 0 and B
        // chosen, slot 1 becomes A, then slot 0 becomes B, giving [B,A,C].
        for (int i = 0; i < m_EditingCards.Count; i++)
        {
            if (m_EditingCards[i].masterCardId == selectedCard.masterCardId)
            {
                m_EditingCards[i] = m_EditingCards[m_ReplaceIndex];
                break;
            }
        }

        // Choosing the card that is already in the slot empties it: [A,B,C] with index 0 and A
        // chosen gives [empty,B,C]; a card not yet in the deck simply goes in, so D gives [D,B,C].
        if (selectedCard.masterCardId == m_EditingCards[m_ReplaceIndex].masterCardId)
        {
            m_EditingCards[m_ReplaceIndex] = new CardData4();
        }
        else
        {
            m_EditingCards[m_ReplaceIndex] = selectedCard;
        }
    }

    /// <summary>
    /// カードリストを左詰でならべ、空きはあとで補充して返す。
    /// 例）[1,0,1,1,0]　→　[1,1,1,0,0]
    /// 例）[1,0,1,1,1]　→　[1,1,1,1,0]
    /// </summary>
    /// <param name="cards"></param>
    List<CardData4> ArrangementEmptyCard(List<CardData4> cards)
    {
        //返却用
        var result = new List<CardData4>();

        //返却用へカード取得
        for (int i = 0; i < cards.Count; i++)
        {
            //取得時は初めから入っているカードのみ
            if (cards[i].masterCardId != 0)
            {
                // Occupied slots come first and keep their order.
                result.Add(cards[i]);
            }
        }

        //不足分を空で補充
        for (int i = 0; i < cards.Count; i++)
        {
            //初めから入っていなかったカードは補充
            if (cards[i].masterCardId == 0)
            {
                // Empty slots follow, so the list keeps its original length.
                result.Add(cards[i]);
            }
        }

        return result;
    }


    /// <summary>
    /// カード長押し処理（dataにはMstIDと対象ユーザーIDを入れる）
    /// </summary>
    /// <param name="item"></param>
    void OnLongClickCard(CardGridItem item)
    {
        var data = new Dictionary<string, object>();

        //この画面に戻った際に、この画面で開いていたメニューに遷移できるように。
        data.Add("back_menu", 27);

        CardData4 param = item.callbackData as CardData4;

        // If the item carries no CardData4, only the back menu entry is passed on.
        if (param != null)
        {
            data.Add("mstCardId", param.masterCardId);//カード選択画面はマスターIDで遷移
            data.Add("targetUserId", UserSession.UserId);
        }

        // The screen stays locked here; the fade-out then loads the card status menu.
        ScreenManager.isLock = true;

        //暗転して遷移
        ScreenManager.FadeOut(
            () =>
            {
                UnitySceneManager.LoadMenu(SceneId.CardStatus, data, false);
            }
        );
    }

    /// <summary>
    /// カードクリック処理（dataにはインデックス）
    /// カードを差し替える選択画面へ遷移する
    /// </summary>
    /// <param name="item"></param>
    void OnClickCard(CardGridItem item)
    {
        // Kept so ReplaceCardParam knows which slot to fill when a card is picked on the selection
        // screen.
        m_ReplaceIndex = item.itemIndex;

        var data = new Dictionary<string, object>();
        data.Add("type", CardSelectBase.CardSelectMode.UnitEdit);
        data.Add("replace_card_id", m_EditingCards[m_ReplaceIndex].masterCardId);
        // The working copy is passed along, so the selection screen sees unsaved edits.
        data.Add("editing_card_List", m_EditingCards);
        data.Add("back", SceneId.UnitEdit);
        data.Add("unitEdit", 1);

        ScreenManager.FadeOut(() =>
        {       
            UnitySceneManager.LoadMenu(SceneId.CardSelectBase, data, false);
        }
        );
    }

    /// <summary>
    /// 部隊編集変更している場合は確認後、セーブを行う。
    /// 変更が無い場合はコールバックを返す。
    /// </summary>
    /// <param name="callBack"></param>
    public void CheckUnitSave(System.Action callBack)
    {
        // With nothing changed there is no prompt and the callback runs at once.
        if (!IsChangedUnit())
        {
            callBack();
            return;
        }

        bool isClickedY = false;

        PopupManager.ShowTwoSelect(
            TextLocalizer.GetText(HelpTextKind.Menu, "unitedit_not_save_title", string.Empty),
            TextLocalizer.GetText(HelpTextKind.Menu, "unitedit_not_save_text", string.Empty),

            (is_yes, onFinish) =>
            {
                if (is_yes)
                {
                    SoundManager.PlaySE(2);

                    if (CheckUnitEmpty())
                    {
                        // isClickedY is set only when saving is chosen but the main deck is empty;
                        // then the Closed handler skips callBack, so the user stays on this
                        // screen.
                        isClickedY = true;
                        onFinish();
                    }
                    else
                    {
                        // Save calls onFinish only after a successful save and list rebuild.
                        Save(onFinish);
                    }
                }
                else
                {
                    SoundManager.PlaySE(3);

                    //編集状態を戻す
                    CancelUnitChange();

                    // Unsaved edits are thrown away and the shown list is rebuilt from the session
                    // before the popup closes.
                    onFinish();
                }
            },

            TextLocalizer.GetText(HelpTextKind.Menu, "common_yameru", string.Empty),
            TextLocalizer.GetText(HelpTextKind.Menu, "unitedit_save", string.Empty)
        ).Closed += (m) =>
        {
            // In every other case, whether saved or cancelled, the callback runs once the popup
            // closes.
            if (!isClickedY)
            {
                callBack();
            }
        };
    }

    /// <summary>
    /// 部隊編集の変更を確認する
    /// </summary>
    /// <returns></returns>
    bool IsChangedUnit()
    {
        // A different slot count counts as a change before any ids are compared.
        DeckData serverDeckParam = UserSession.UserDecks[nowDeckIndex];

        if (m_EditingCards.Count != serverDeckParam.CardIds.Count)
        {
            return true;
        }

        bool isChanged = false;
        List<CardData4> serverUserCardList = UserSession.GetNowUnit(nowDeckIndex);

        for (int i = 0; i < m_EditingCards.Count; i++)
        {
            // Slots are compared by master id in order: edited [A,B] against saved [A,C] returns
            // true at the second slot.
            if (m_EditingCards[i].masterCardId != serverUserCardList[i].masterCardId)
            {
                isChanged = true;
                break;
            }
        }

        return isChanged;
    }


    /// <summary>
    /// デッキのカードが全て空か確認する
    /// また、メインデッキの場合は【表示】
    /// </summary>
    bool CheckUnitEmpty()
    {
        // Only deck index 0 must hold a card; any other deck may be saved empty.
        if(nowDeckIndex != 0)
        {
            return false;
        }
        else
        {
            if (m_EditingCards.All(c => c.masterCardId == 0))
            {
                // The warning is shown here, so callers only need to stop the save when true is
                // returned.
                PopupManager.ShowMessage(
                    TextLocalizer.GetText(HelpTextKind.Menu, "unitedit_deck_empty_title", string.Empty),
                    TextLocalizer.GetText(HelpTextKind.Menu, "unitedit_deck_empty_text", string.Empty),
                    (System.Action c) => c(),
                    null
                );

                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 部隊編集画面で、途中で帰る。
    /// そのため、元の状態に戻して編集をキャンセルする。
    /// </summary>
    void CancelUnitChange()
    {
        // Reloads the saved deck from the session into the working copy and rebuilds the shown
        // list.
        m_EditingCards = UserSession.GetNowUnit(nowDeckIndex);
        CreateEditedCardList();
    }

    /// <summary>
    /// 自動編成
    /// </summary>
    public void OnAutoUnitEdit()
    {
        SoundManager.PlaySE(2);

        PopupManager.ShowPopupAutoUnitEdit(
            (cards) =>
            {
                // The popup's result replaces the working copy but is not sent to the server until
                // Save runs; the total power is refreshed once the list is rebuilt.
                m_EditingCards = cards;
                CreateEditedCardList(() => UpdateTotalPowerLbl());
            }
        );
    }

    /// <summary>
    /// 保存ボタンが押された時
    /// </summary>
    public void OnClickSave()
    {
        SoundManager.PlaySE(2);

        // CheckUnitEmpty runs first, so the empty-deck warning appears even when nothing changed,
        // and no save is sent in that case.
        if (!CheckUnitEmpty() && IsChangedUnit())
        {
            Save();
        }
    }

    /// <summary>
    /// 総合力の更新を行う
    /// </summary>
    void UpdateTotalPowerLbl()
    {
        // The sum is shown with thousands separators, so 12345 displays as "12,345".
        m_TotalPower.text = m_EditingCards.Sum(c => c.power).ToString("#,0");
    }
}
