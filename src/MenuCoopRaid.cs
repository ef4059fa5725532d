/*
 * Shows a raid boss screen and lets the player pick a deck and fight, retreat or edit units. On
 * first entry it requests eventRaid/bossAppear. APISucsess then parses the boss and deck data and
 * loads the sprites. Only after that does it build the deck pager and boss UI and fade in. Update
 * redraws the escape countdown every frame once m_Data exists. The tags of every loaded sprite
 * collect in m_uKeyList and are released in OnDestroy, while OnExit saves the chosen deck and uses
 * m_IsBattle to choose the BGM.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuCoopRaid : BaseMenu
{

    #region Fields

    /// <summary>
    /// The title and message keys are for the retreat confirmation popup; the yes and no keys label
    /// its two buttons.
    /// </summary>
    private static readonly string POPUP_TITLE = "raid_popup_retreat_title";
    private static readonly string POPUP_MSG = "raid_popup_retreat_message";
    private static readonly string COMMON_YES = "common_yes";
    private static readonly string COMMON_NO = "common_no";

    private static readonly string LVDOT = "status_lvl2";
    private static readonly string SLASH = "common_symbol_slash";
    private static readonly string TXT_KEY_COLON_HALF = "common_symbol_colon_half";
    private static readonly string TXT_KEY_TITLE = "raid_title";
    /// <summary>
    /// Countdown layout of hours, minutes and seconds, each padded to two digits by the
    /// m_EscapeTime getter.
    /// </summary>
    private static readonly string TXT_FORMAT_ESCAPETIME = "{0} : {1} : {2}";
    private static readonly string IMG_SPECIAL_RATE_KEY = "raid_text_number_{0}";

    [SerializeField]
    [Header("--ボス画像")]
    private Image[] m_BossImage;
    [SerializeField]
    [Header("--ボス属性アイコン")]
    private Image m_BossElementImage;
    [HeaderAttribute("--ボス演出")]
    [SerializeField]
    private Animator[] m_BossEffect;
    [SerializeField]
    [Header("--逃亡時間")]
    private Text m_EscapeTimeText;
    [SerializeField]
    [Header("--逃亡テキスト")]
    private Text m_EscapeText;
    [SerializeField]
    [Header("--レベル")]
    private Text m_BossLv;
    [SerializeField]
    [Header("--名前")]
    private Text m_BossName;
    [SerializeField]
    [Header("--HPゲージ")]
    private GageController m_BossHPGauge;
    [SerializeField]
    [Header("--攻略情報")]
    private Text m_BossMastering;
    [SerializeField]
    [Header("--デッキ初期化")]
    private BattleDeck m_Deck;
    [SerializeField]
    [Header("--下の点々")]
    private PagePointerSwitch m_PagePointerSwitch;
    [Header("--属性アイコン画像")]
    [SerializeField]
    private Sprite[] m_BossElementImages;


    [SerializeField]
    [Header("--特別ボス表示ルート")]
    private GameObject m_SpecialBossDispRoot;

    /// <summary>
    /// Set by the deck pager's page callback, used to choose the battle deck, and saved to prefs on
    /// exit.
    /// </summary>
    private int m_SelectDeckIndex;
    private RaidBossInfo m_Data;
    private List<DeckData> m_DeckData;
    /// <summary>
    /// Maps a master card id to its sprite, so a card shared by several decks is loaded once.
    /// </summary>
    private Dictionary<uint, Sprite> m_CardList;

    /// <summary>
    /// Set true only just before the battle scene loads; OnExit reads it to stop the BGM instead of
    /// switching to the menu track.
    /// </summary>
    private bool m_IsBattle = false;

    #endregion

    /// <summary>
    /// Resource tags of the boss and card sprites, kept so OnDestroy can release each one.
    /// </summary>
    List<ulong> m_uKeyList = new List<ulong>();

    #region Accesors

    private string m_EscapeTime
    {
        get
        {
            DateTime escapeTime = m_Data.LimitTime;
            // A limit already passed is clamped to now, so the countdown shows 00 : 00 : 00 rather
            // than negative values.
            if (escapeTime <= DateTime.Now)
            {
                escapeTime = DateTime.Now;
            }
            TimeSpan t = escapeTime - DateTime.Now;


            // Only the Hours component is shown, so days are dropped: 1 day 2 h 5 min remaining
            // displays as 02 : 05 : 00.
            return string.Format(TXT_FORMAT_ESCAPETIME, t.Hours.ToString("00"), t.Minutes.ToString("00"), t.Seconds.ToString("00"));
        }
    }

    #endregion

    #region UnityMethods

    private void OnDestroy()
    {
        for (int i = 0; i < m_uKeyList.Count; i++)
        {
            SpriteLoader.ReleaseAsset(m_uKeyList[i]);
        }

        //ロビー復帰
        CommonUI.HideSp();
        CommonUI.ShowFooter();
        CommonUI.HideHome();
    }

    #endregion

    #region BaseMenuImplements

    public override void Init(Dictionary<string, object> hash)
    {
        base.Init(hash);

        // "cardStatus" marks a return from battle; this branch only restores the common UI and
        // fades in, with no boss request or resource loading.
        if (hash.ContainsKey("cardStatus"))
        {
            // 戦闘後
            CommonInit();

            ScreenManager.FadeIn(delegate
            {
                ScreenManager.IsBackLocked = false; // 逃亡できるように
            });
        }
        else
        {
            // 初回
            for (int i = 0; i < m_BossEffect.Length; i++)
            {
                // The effects stay hidden until the boss type is known; APISucsess enables the
                // matching one after the fade-in.
                m_BossEffect[i].gameObject.SetActive(false);
            }

            m_Deck.DeckInit(10);

            Hashtable sending = new Hashtable();
            Api.Request("eventRaid/bossAppear", sending, delegate (object result)
            {
                StartCoroutine(APISucsess(result));
            }, delegate
            {
                // If bossAppear fails, the player is sent back to the main menu.
                UnitySceneManager.LoadMenu(SceneId.MainMenu);
                return null;
            });
        }
    }

    #endregion

    #region Coroutines

    private IEnumerator APISucsess(object result)
    {
        DataReader ret = new DataReader(result);

        // データ系
        m_Data = new RaidBossInfo(ret.GetValue<object>("raidBossData"));
        m_DeckData = ret.GetObjectList<DeckData>("userDeckDataList", null);

        // This waits for the card sprites because DeckInit passes m_CardList to the deck.
        yield return StartCoroutine(LoadResource());

        // Reuses the deck index saved by SaveDeck on an earlier exit, defaulting to the first
        // deck.
        int deckIndex = PlayerPrefsHelper.GetIntPref(PrefKey.SelectingDeckIndex, 0);
        DeckInit(deckIndex);
        m_Deck.MovePage(deckIndex);
        m_PagePointerSwitch.Init();

        CommonInit();
        UIInit();

        // フェードイン
        ScreenManager.FadeIn(delegate
        {
            ScreenManager.IsBackLocked = false;
            // Turned on only after the fade completes, so the boss effect plays on a visible
            // screen.
            m_BossEffect[(int)m_Data.RaidBossType].gameObject.SetActive(true);
        });
    }

    private void UIInit()
    {

        // A special boss shows its extra display root and tints both escape texts red (0xFF3C3C);
        // other bosses reset the root and text to the normal look.
        if (m_Data.RaidBossType == RaidBossInfo.BossType.Special)
        {
            m_SpecialBossDispRoot.SetActive(true);

            m_EscapeTimeText.color = ColorUtil.FromRgb(0xFF3C3Cu);
            m_EscapeText.color = ColorUtil.FromRgb(0xFF3C3Cu);
        }
        else
        {
            m_SpecialBossDispRoot.SetActive(false);

            m_EscapeTimeText.color = Color.white;
            m_EscapeText.color = Color.white;
        }

        // ボス情報セット
        m_BossName.text = m_Data.RaidBossName;
        // The gauge label is the formatted current HP, a localized slash and the formatted max HP.
        m_BossHPGauge.Initialize(m_Data.Hp, m_Data.HpMax, NumberFormatter.FormatNumber(m_Data.Hp) + TextLocalizer.GetText(SLASH, string.Empty) + NumberFormatter.FormatNumber(m_Data.HpMax));
        m_BossMastering.text = m_Data.Guide;
        m_BossLv.text = TextLocalizer.GetText(LVDOT, string.Empty) + m_Data.Level.ToString();
        m_BossElementImage.sprite = m_BossElementImages[m_Data.ElementId - 1];

    }
    private IEnumerator LoadResource()
    {
        // ボス画像取得
        StartCoroutine(SpriteLoader.LoadEntries(m_Data.RaidBossImage, delegate (ulong tag, ResourceHandle ret, Sprite obj)
        {
            for (int i = 0; i < m_BossImage.Length; i++)
            {
                m_BossImage[i].sprite = obj;
            }
            m_uKeyList.Add(tag);
        }));

        // デッキカードリソース取得
        m_CardList = new Dictionary<uint, Sprite>();

        // Each card load is awaited in turn, and the callback reads i and j, so it depends on
        // running before the loop moves on. The ContainsKey check skips ids already loaded for an
        // earlier deck.
        for (int i = 0; i < m_DeckData.Count; i++)
        {
            for (int j = 0; j < m_DeckData[i].CardIds.Count; j++)
            {
                if (!m_CardList.ContainsKey(m_DeckData[i].CardIds[j]))
                {
                    yield return StartCoroutine(SpriteLoader.LoadCardSprite(m_DeckData[i].CardIds[j], delegate (ulong tag, ResourceHandle ret, Sprite obj)
                    {
                        m_CardList.Add(m_DeckData[i].CardIds[j], obj);
                        m_uKeyList.Add(tag);
                    }));
                }
            }
        }
    }

    #endregion

    #region PrivateMethods

    /// <summary>
    /// デッキ初期化
    /// </summary>
    /// <param name="pageIndex"></param>
    private void DeckInit(int pageIndex)
    {
        // The page callback tracks the selected deck. A card tap opens card detail with this scene
        // as the return target.
        m_Deck.Init(m_DeckData, null, m_CardList, pageIndex, delegate (int page)
        {
            m_SelectDeckIndex = page;
        }, delegate (uint mstCardId, uint cardUid)
        {
            UserSession.OpenCardDetail(mstCardId, cardUid, SceneId.MenuCoopRaid, null);
        });
    }
    private void Update()
    {
        // m_Data stays null until the bossAppear response is parsed, so the timer is not touched
        // before then.
        if (m_Data != null)
        {
            m_EscapeTimeText.text = m_EscapeTime;
        }
    }

    /// <summary>
    /// Shared by both Init paths: it sets the button layout, title, home button and raid BGM.
    /// </summary>
    private void CommonInit()
    {
        // 全体
        CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutD);
        CommonUI.ShowTitle(CommonUI.ContentCategory.Battle, TextLocalizer.GetText(TXT_KEY_TITLE, string.Empty));
        CommonUI.ShowHome();

        // BGM
        SoundManager.PlayBGM(BuildConfig.SceneId.RaidBattle);
    }
    #endregion

    #region Events

    /// <summary>
    /// 戦闘開始
    /// </summary>
    public void OnClickGoBattle()
    {
        // SE
        SoundManager.PlaySE(2u, false);

        // With less than 1 stamina, the lack-of-stamina popup is shown and no request is sent.
        if (UserSession.Stamina < 1)
        {
            PopupManager.ShowPopupLackStamina(BuildConfig.PointType.SP, null);
            return;
        }
        // An unusable deck stops the request with an error popup that only closes itself.
        if (!UserSession.IsDeckAvailable(m_SelectDeckIndex))
        {
            PopupManager.ShowMessage(TextLocalizer.GetText(TextKeys.DeckErrorTitle, string.Empty), TextLocalizer.GetText(TextKeys.DeckErrorMessage, string.Empty), delegate (System.Action end)
            {
                end();
            });
            return;
        }

        // API用
        Hashtable sending = new Hashtable();
        sending["userID"] = UserSession.UserId;
        sending["mstEventRaidID"] = m_Data.EventRaidId;
        // Fills the slots mstCardID1 to mstCardIDN, with N taken from BuildConfig.RetryLimit. A
        // slot past the deck's card count gets 0, so a 3-card deck with N of 5 sends 0 for slots 4
        // and 5.
        for (int i = 0; i < BuildConfig.RetryLimit; i++)
        {
            uint maid = m_DeckData[m_SelectDeckIndex].CardIds.Count > i ? m_DeckData[m_SelectDeckIndex].CardIds[i] : 0;
            sending["mstCardID" + (i + 1).ToString()] = maid;
        }

        Api.Request("eventRaid/bossGenerator", sending, delegate (object result)
        {
            BattleAPISucsess(result);
        }, null);
    }

    /// <summary>
    /// 戦闘API成功時
    /// </summary>
    /// <param name="result"></param>
    private void BattleAPISucsess(object result)
    {
        DataReader ret = new DataReader(result);

        // 中断中のバトルがある場合は再開確認
        uint comebackid = ret.GetValue<uint>("battleComeBackID");
        // A non-zero id means an interrupted battle exists; the resume popup is shown instead, and
        // no stamina is spent.
        if (comebackid != 0)
        {
            TextKeys2.ShowResumeBattlePopup(comebackid, TextKeys2.FadeToBattleDataWithParam, null);
            return;
        }

        // スタミナ計算
        UserSession.Stamina--;
        CommonUI.SetSP(UserSession.Stamina);

        Dictionary<string, object> hash = new Dictionary<string, object>();
        hash.Add("coopBattleData", result);

        // フェードアウト
        ScreenManager.FadeOut(delegate
        {
            // Set before the scene load so that OnExit, run during the transition, sees that a
            // battle follows.
            m_IsBattle = true;
            CommonUI.Hide();
            UnitySceneManager.LoadScene(AppState.Battle, hash);
        });
    }
    /// <summary>
    /// ミッション一覧へ
    /// </summary>
    public void OnClickRetreat()
    {
        // SE
        SoundManager.PlaySE(1u, false);

        // The buttons are passed as No, Yes, so num 1 is the Yes choice.
        PopupManager.ShowMultiSelect(TextLocalizer.GetText(POPUP_TITLE, string.Empty), TextLocalizer.GetText(POPUP_MSG, string.Empty), delegate (int num, Action end)
        {
            // The popup is closed first, whichever button was chosen.
            end();
            if (num == 1)        // 0:いいえ, 1:はい
            {
                // Back input stays locked while the giveup request is pending; OnBack sets the
                // lock again before leaving.
                ScreenManager.IsBackLocked = true;

                //API用
                Hashtable sending = new Hashtable();
                sending["mstEventRaidID"] = m_Data.EventRaidId;
                Api.Request("eventRaid/giveup", sending, delegate (object result)
                {
                    OnBack();
                }, null);
            }
        }, new string[] { TextLocalizer.GetText(COMMON_NO, string.Empty), TextLocalizer.GetText(COMMON_YES, string.Empty) });
    }

    /// <summary>
    /// ユニット画面へのボタンイベント
    /// </summary>
    public void OnClickUnit()
    {
        // SE
        SoundManager.PlaySE(2u, false);

        Dictionary<string, object> hash = new Dictionary<string, object>();
        hash.Add("back_menu", 21);

        // フェードアウト
        ScreenManager.FadeOut(delegate
        {
            UnitySceneManager.LoadMenu(SceneId.UnitEdit, hash);
            // The menu BGM starts after the unit edit menu has been loaded.
            SoundManager.PlayBGM(BuildConfig.SceneId.MainMenu);
        });
    }

    private void SaveDeck()
    {
        // This saved index is read back in APISucsess the next time the screen opens.
        PlayerPrefsHelper.SetIntPref(PrefKey.SelectingDeckIndex, m_SelectDeckIndex);
    }
    #endregion

    #region Delegate

    /// <summary>
    /// シーン退場時のデリゲートメソッド
    /// </summary>
    public override void OnExit()
    {
        // Saving the deck on every exit keeps the selection for the battle, retreat and unit-edit
        // paths.
        base.OnExit();
        // デッキ保存
        SaveDeck();
        // バトル遷移出ない場合のみメインメニュービーグムを呼ぶ
        if (!m_IsBattle)
        {
            SoundManager.PlayBGM(BuildConfig.SceneId.MainMenu);
        }
        else
        {
            SoundManager.StopBGM();
        }
    }
    protected override void OnBack()
    {
        base.OnBack();
        ScreenManager.IsBackLocked = true;

        Dictionary<string, object> hash = new Dictionary<string, object>();
        // The raid id goes to MenuCoopMain, so this needs m_Data, which only exists after
        // bossAppear has succeeded.
        hash["id"] = m_Data.EventRaidId;
        ScreenManager.FadeOut(delegate
        {
            UnitySceneManager.LoadMenu(SceneId.MenuCoopMain, hash);
        });
    }

    #endregion
}
