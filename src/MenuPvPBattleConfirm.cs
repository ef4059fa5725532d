/*
 * Shows a PvP battle confirmation screen and then starts the battle or leaves the screen. Init
 * sets up the common UI in a coroutine. Unless the passed hash contains "cardStatus", it reads the
 * player data, the enemy data and the PvP ID from that hash, then spawns one confirm part for each
 * side in turn and waits for each part's Init. The screen then fades in. Button 0 sends a
 * generator API request and, when it succeeds, loads the battle scene. Button 1 and Back fade out
 * to another menu, and each sets ScreenManager._IsOperation to true first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(CanvasGroup))]
public class MenuPvPBattleConfirm : BaseMenu
{
	#region 変数

	#region 定数、公開クラス・変数

    /// <summary>
    /// MyData has the same value as Player (0), so the two names are interchangeable; Enemy follows
    /// at 1.
    /// </summary>
    public enum PvPSide
    {
        Player,
        MyData = Player,
        Enemy,
    }

	#endregion

	#region 非公開クラス

    /// <summary>各コンテンツ番号</summary>
    private enum ConfirmPart
    {
        eEffCircle = 0,
        eCardGroup,
        eWindow,
        eConfirm,
    }

    #endregion


	#region 定数&列挙型

    /// <summary>タイトル テキストKey</summary>
    private const string TXT_KEY_TITLE = "pvpmenu_title";
    private const string TXT_KEY_BTN_START = "pvpmenu_btn_start";

    // 各種HashTable用引数定数
    private const string HASH_USERID = "userID";
    private const string HASH_DECKID = "deckID";
    private const string HASH_ENEMYUSERID = "enemyUserID";
    private const string HASH_MSTPVPID = "mstPvpID";
    private const string HASH_MSTCARDID = "mstCardID";

    private const string API_REQ_GENERATOR = "pvp/generator";

    /// <summary>受け渡し用DictionaryのKey</summary>
    private const string DIC_KEY_PVPBATTLEDATA = "pvpBattleData";
    private const string DIC_KEY_ENEMYUSERID = "enemyUserID";

	#endregion

    /// <summary> コンテンツモーションルートオブジェクト </summary>
    [SerializeField, Header("確認画面ルート")]
    Transform m_ConfirmRoot;
    /// <summary> メニューボタングループ </summary>
    [SerializeField, Header("メニューボタン")]
    MenuButtonGroup m_MenuButtonGroup;
    /// <summary> 開始ボタンテキスト </summary>
    [SerializeField, Header("--開始ボタン(テキスト)")]
    Text m_BtnStartTxt;

    #region 情報配置変数
    /// <summary> プレイヤー確認情報の親オブジェクト </summary>
    [SerializeField, Header("プレイヤー確認情報")]
    Transform m_TrnsConfirmPlayer;
    /// <summary> 対戦相手確認情報の親オブジェクト </summary>
    [SerializeField, Header("対戦相手確認情報")]
    Transform m_TrnsConfirmEnemy;

    /// <summary> 配置するパーツのプレハブ </summary>
    [Header("パーツ配置プレハブ"), SerializeField]
    PvPConfirmContent m_ContentParts;
    #endregion

    #region 演出用変数
    /// <summary> プレイヤー用エフェクト </summary>
    [SerializeField, Header("エフェクト(プレイヤー)")]
    GameObject[] m_EfectP;
    /// <summary> ドラムエフェクト(対戦相手) </summary>
    [SerializeField, Header("ドラムエフェクト(対戦相手)")]
    GameObject[] m_EfectE;
    #endregion

    /// <summary> プレイヤー情報 </summary>
    private EnemyUserInfo m_UserData;
    /// <summary> 対戦相手情報 </summary>
    private EnemyUserInfo m_EnemyData;
    /// <summary> プレイヤー確認情報インスタンス </summary>
    private PvPConfirmContent m_ContentP;
    /// <summary> 対戦相手確認情報インスタンス </summary>
    private PvPConfirmContent m_ContentE;
    /// <summary> PVPID </summary>
    private uint m_MstPvPID;

	#endregion

	#region Unity組込関数

    /// <summary>初期化</summary>
    private void Start()
    {
        // Presses in the button group reach OnClick with the button index; OnClick decides what
        // each index does.
        m_MenuButtonGroup.onClickEvent += OnClick;
        m_BtnStartTxt.text = TextLocalizer.GetText(TXT_KEY_BTN_START, string.Empty);
    }

	#endregion

	#region 公開関数

    /// <summary>
    /// 各オブジェクトのトランスフォーム整理
    /// </summary>
    /// <param name="trns">配置されたオブジェクト</param>
    /// <param name="parent">親オブジェクト</param>
    /// <param name="transform">基本位置、回転、大きさ</param>
    public void InitTransform(Transform trns, Transform parent, Transform transform)
    {
        // SetParent keeps the world pose, so local position and scale are overwritten right after
        // with the anchor's local values; rotation is left unchanged.
        trns.SetParent(parent);
        trns.localPosition = transform.localPosition;
        trns.localScale = transform.localScale;
    }

    #region Overrideメソッド

    public override void Init(Dictionary<string, object> hash)
    {
        base.Init(hash);
        // Setup runs as a coroutine because each content part's Init is awaited, so this method
        // returns before the screen is built.
        StartCoroutine(InitCoro(hash));
    }

	#endregion

	#endregion

	#region 非公開関数

    private IEnumerator InitCoro(Dictionary<string, object> hash)
    {
        CommonInit();

        // When the hash carries "cardStatus", no side data is read and no parts are created; the
        // screen gets only the common UI and the fade-in.
        if (hash.ContainsKey("cardStatus") == false)
        {
            m_UserData = (EnemyUserInfo)hash[MenuPvPBattleSelect.PvPDataKey.eUserData.ToString()];
            m_EnemyData = (EnemyUserInfo)hash[MenuPvPBattleSelect.PvPDataKey.eEnemyData.ToString()];
            m_MstPvPID = (uint)hash[MenuPvPBattleSelect.PvPDataKey.eMstIdData.ToString()];

            //--プレイヤー情報--//
            m_ContentP = Instantiate(m_ContentParts, transform);
            // The part is spawned under this object, then moved under the confirm root at the
            // player anchor's position and scale.
            InitTransform(m_ContentP.transform, m_ConfirmRoot, m_TrnsConfirmPlayer);

            // The enemy part is not spawned until the player part's Init finishes, so the two
            // sides set up one after the other.
            yield return m_ContentP.Init(m_UserData, PvPSide.Player, m_EfectP);

            m_ContentE = Instantiate(m_ContentParts, transform);
            InitTransform(m_ContentE.transform, m_ConfirmRoot, m_TrnsConfirmEnemy);

            // 対戦相手情報
            yield return m_ContentE.Init(m_EnemyData, PvPSide.Enemy, m_EfectE);
        }

        // Runs only after both parts are ready; _IsOperation is set back to false only once the
        // fade-in completes.
        ScreenManager.FadeIn(() =>
        {
            ScreenManager._IsOperation = false;
        });
    }

    /// <summary>
    /// 共通的な処理の実行
    /// </summary>
    private void CommonInit()
    {
        // 画面共通の仕様対応
        CommonUI.Show(CommonUI.PageKind.PvPConfirm);
        CommonUI.SetButtonLayout(CommonUI.LayoutKind.LayoutA);
        CommonUI.ShowTitle(CommonUI.ContentCategory.Battle, TextLocalizer.GetText(TXT_KEY_TITLE, string.Empty));
        CommonUI.HideFooter();
        CommonUI.ShowHome();
    }

    /// <summary>メニューボタン選択</summary>
    /// <param name="index">ボタンのインデックス</param>
    private void OnClick(int index)
    {
        // Index 0 starts the battle and index 1 returns to the main menu; any other index does
        // nothing.
        switch (index)
        {
            case 0: // 作戦開始
                ScreenManager._IsOperation = true;
                StartCoroutine(GoBattle());
                SoundManager.PlaySE(2u, false);
                break;
            case 1: // メニューに戻る
                SoundManager.PlaySE(1u, false);
                ScreenManager._IsOperation = true;

                ScreenManager.FadeOut(() =>
                {
                    UnitySceneManager.LoadMenu(SceneId.MainMenu, null, true);
                });
                break;
        }
    }

    protected override void OnBack()
    {
        base.OnBack();

        ScreenManager._IsOperation = true;

        // PvP参加からやり直す
        ScreenManager.FadeOut(() =>
        {
            // Back reloads the PvP selection screen, not the main menu.
            UnitySceneManager.LoadMenu(SceneId.MenuPvPBattleSelect, null, true);
        });
    }

    // PVPモードゲーム画面への移行処理
    private IEnumerator GoBattle()
    {
        // Waits one frame after the click before building the request.
        yield return null;

        // ゲームデータ生成APIリクエスト
        Hashtable requestParams = new Hashtable();
        requestParams[HASH_USERID] = UserSession.UserId;
        // The deck ID sent is ExtraCode plus one; for example, ExtraCode 0 sends deckID 1.
        requestParams[HASH_DECKID] = m_UserData.ExtraCode + 1u;
        requestParams[HASH_ENEMYUSERID] = m_EnemyData.UserId;
        requestParams[HASH_MSTPVPID] = m_MstPvPID;
        // Adds numbered card keys starting at 1: with RetryLimit 3, keys mstCardID1 to mstCardID3
        // get CardIds[0] to CardIds[2], so CardIds must hold at least RetryLimit entries.
        for (int i = 0; i < BuildConfig.RetryLimit; ++i)
        {
            requestParams[HASH_MSTCARDID + (i + 1).ToString()] = m_UserData.Deck.CardIds[i];
        }

        Api.Request(API_REQ_GENERATOR, requestParams, (response) =>
        {
            // The battle scene receives the raw generator response and the enemy user ID under
            // these two keys.
            var dic = new Dictionary<string, object>();
            dic.Add(DIC_KEY_PVPBATTLEDATA, response);
            dic.Add(DIC_KEY_ENEMYUSERID, m_EnemyData.UserId);

            ScreenManager.FadeOut(() =>
            {
                // ゲーム部分を起動する
                CommonUI.Hide();
                UnitySceneManager.LoadScene(AppState.Battle, dic, true);
            });
        }, (System.Func<IEnumerator>)null, true);

        yield break;
    }

	#endregion
}
