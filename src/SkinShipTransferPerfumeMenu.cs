/*
 * Drives the skinship perfume-mixing menu. Init loads the digit sprites, reads the card data
 * passed in the hash and sets up each transfer item with a count capped at 999. It hands
 * MixButtonEnableCheck and PerfumeItemOrderLayerChenge to the items as callbacks they call back
 * into. Pressing mix sends the per-item counts to the skinship API. On success the result is
 * stored in m_SkinShipResultData, the transfer animation coroutine plays, and its end callback
 * gives the result to the card status menu and loads the story scene, so that field must be set
 * before the animation and the transition read it.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class SkinShipTransferPerfumeMenu : BaseMenu
{
    #region 定数

    /// <summary>
    /// 0～9の数字スプライト数
    /// </summary>
    private static readonly int DIGIT_SPRITE_CREATE_COUNT = 10;

    /// <summary>
    /// 香水を詰めるアニメーションのハッシュ
    /// </summary>
    private static readonly int MIX_ANIM_HASH = Animator.StringToHash("Base Layer.Interact_02");

    #endregion // 定数


    #region SerializeField

    #region DOWN

    /// <summary>
    /// 移動ボタン
    /// </summary>
    [SerializeField]
    private Button m_MixButton;

    /// <summary>
    /// 移動ボタン画像
    /// </summary>
    [SerializeField]
    private Image m_MixButtonImg;

    /// <summary>
    /// 瓶の画像
    /// </summary>
    [SerializeField]
    private Image m_BottleImg;

    /// <summary>
    /// 香水を交換するアイテムのリスト
    /// </summary>
    [SerializeField]
    private SkinShipTransferPerfumeItem[] m_TransferPefumeItems;

    /// <summary>
    /// スキンシップUIの画像を詰めているアトラス
    /// </summary>
    [SerializeField]
    private UnityUIAtlas m_SkinShipUIAtlas;

    /// <summary>
    /// 汎用UIの画像を詰めているアトラス
    /// </summary>
    [SerializeField]
    private UnityUIAtlas m_CommonUIAtlas;

    /// <summary>
    /// 混ぜるアニメーター
    /// </summary>
    [SerializeField]
    private Animator m_MixAnim;

    /// <summary>
    /// 香水瓶のアニメーター
    /// </summary>
    [SerializeField]
    private Animator m_BottleAnim;

    /// <summary>
    /// アニメーションの香水瓶
    /// </summary>
    [SerializeField]
    private GameObject m_AnimBottleObj;

    /// <summary>
    /// アニメーションの蓋
    /// </summary>
    [SerializeField]
    private GameObject m_AnimCoverObj;

    /// <summary>
    /// 香水瓶の円形のパーティクル
    /// </summary>
    [SerializeField]
    private ParticleSystem m_BottleParticleCross;

    /// <summary>
    /// 香水瓶のパーティクル
    /// </summary>
    [SerializeField]
    private ParticleSystem m_BottleParticleRiple;
    #endregion  //DOWN

    /// <summary>
    /// スキンシップボタン
    /// </summary>
    public GameObject m_SkinShipButton;

    /// <summary>
    /// 結果の香水データ
    /// </summary>
    private SkinshipResultData m_SkinShipResultData;

    /// <summary>
    /// ユーザーカードパラメータデータ
    /// </summary>
    private CardData4 m_UserCardParamData;

    #endregion // SerializeField

    #region 数値系定数

    /// <summary>
    /// 0～9のラベル画像名
    /// </summary>
    private const string DIGIT_LABEL_NAME = "skp_label_number_{0}";

    /// <summary>
    /// カテゴリごとの取引回数の最大値。基本的には現時点の最大アイテム所持数を使うが999以上の場合はこの値を上限とする。
    /// </summary>
    private const int TRANSFER_MAX_COUNT = 999;

    #endregion // 数値系定数

    #region コールバックメソッド定数

    /// <summary>
    /// 混ぜるボタンの画像名
    /// </summary>
    private const string MIX_BTN_BASE_NAME = "com_btn_l_special{0}";

    /// <summary>
    /// 混ぜるボタンの押せない時に付加する文字列
    /// </summary>
    private const string MIX_BTN_BASE_OFF_NAME = "_off";

    /// <summary>
    /// ガラス瓶の画像名
    /// </summary>
    private const string GLASS_BASE_NAME = "skp_glass_{0}";

    #endregion // コールバックメソッド定数

    #region パーティクル表示順関連
    /// <summary>
    /// アイテム破壊パーティクルの表示順
    /// </summary>
    private const int ITEM_BREAK_PARTICLE_ORADER = 102;

    /// <summary>
    /// 香水瓶のパーティクルのオーダー
    /// </summary>
    private const int BOTTLE_PARTICLE_ORDER = 102;
    #endregion

    /// <summary>
    /// 0～9の数字スプライト
    /// </summary>
    private Sprite[] m_DigitSprites = new Sprite[DIGIT_SPRITE_CREATE_COUNT];


    #region BaseMenu

    /// <summary>
    /// 初期化.
    /// </summary>
    /// <param name="hash">Hash.</param>
    public override void Init(Dictionary<string, object> hash)
    {
        base.Init(hash);

        //共通UIの表示
        CommonUIInit();

        // Fills the ten shared digit sprites first, because the same array is handed to every
        // transfer item in the loop below and must be complete before those Init calls.
        for (int i = 0; i < m_DigitSprites.Length; i++)
        {
            m_DigitSprites[i] = m_SkinShipUIAtlas.GetSprite(string.Format(DIGIT_LABEL_NAME, i));
        }

        // Without this key m_UserCardParamData stays null, so ApiSkinShipResult would throw when
        // it reads userCardID, and OnBack would pass null on to the card status menu.
        if (hash.ContainsKey("userCardParamData"))
        {
            m_UserCardParamData = (CardData4)hash["userCardParamData"];
        }

        for (int i = 0; i < m_TransferPefumeItems.Length; i++)
        {
            int index = 0;

            // Each item starts from the matching entry of the magic quartz values, capped at
            // TRANSFER_MAX_COUNT: 42 gives 42 and 1500 gives 999. The values array needs at least
            // as many entries as there are items, or the indexing throws.
            if (UserSession.GetMagicQuartzValues()[i] < TRANSFER_MAX_COUNT)
            {
                index = UserSession.GetMagicQuartzValues()[i];
            }
            else
            {
                index = TRANSFER_MAX_COUNT;
            }

            // The two callbacks let any item update the mix button state and the particle layering
            // of all items.
            m_TransferPefumeItems[i].Init(index, MixButtonEnableCheck, m_DigitSprites, PerfumeItemOrderLayerChenge);
        }

        // シーンフェードインの処理(黒幕→フェードイン→空けたシーン表示)
        ScreenManager.FadeIn(() =>
        {
            // The tutorial is advanced only once the fade-in has completed, and it points at the
            // first transfer item.
            if (TutorialManager.IsTutorialActive)
            {
                TutorialManager.TutorialProcessRun(
                    m_TransferPefumeItems[0].gameObject);
            }
        });
    }

    /// <summary>
    /// 混ぜるアイテムのオブジェクトの表示順を操作
    /// </summary>
    private void PerfumeItemOrderLayerChenge(bool isBack)
    {
        for (int i = 0; i < m_TransferPefumeItems.Length; i++)
        {
            // Applies the same front or back particle layering to every item, so a callback from
            // one item moves all of them together.
            m_TransferPefumeItems[i].ParticleOraderLayerSet(isBack);
        }
    }

    /// <summary>
    /// 共通UIの初期化
    /// </summary>
    private void CommonUIInit()
    {
        CommonUI.ShowTitle(CommonUI.ContentCategory.Relation, TextLocalizer.GetText(TextKeys.COMMON_UI_TITLE_SHIP_RESULT, string.Empty));
        CommonUI.HideFooter();
        CommonUI.ShowMagicQuartzItem();
        CommonUI.ShowHome();
    }

    /// <summary>
    /// 混ぜるボタンの有効チェック
    /// </summary>
    private void MixButtonEnableCheck()
    {
        // The button is enabled only when at least one item has a nonzero count. In the disabled
        // case "_off" is inserted into the sprite name, giving com_btn_l_special_off instead of
        // com_btn_l_special.
        if (CheckTotalPefumeCount() == 0)
        {
            m_MixButton.enabled = false;
            ImageHelper.SetAtlasSprite(m_MixButtonImg, m_CommonUIAtlas, string.Format(MIX_BTN_BASE_NAME, MIX_BTN_BASE_OFF_NAME), false);
        }
        else
        {
            m_MixButton.enabled = true;
            ImageHelper.SetAtlasSprite(m_MixButtonImg, m_CommonUIAtlas, string.Format(MIX_BTN_BASE_NAME, string.Empty), false);
        }

        // The SkinshipItemTransferBef_1 and _Aft_4 steps receive real arguments. Every other
        // tutorial step is run with three nulls.
        if (TutorialManager.IsTutorialActive && !TutorialManager.IsFirstProgress(TutorialManager.TutorialProgress.SkinshipItemTransfer))
        {
            object totalCount = null;
            object perfumeItemsIndObj = null;
            object skinShipButton = null;

            // Items call this method whenever their count changes, so the current tutorial step is
            // re-run on each change, and the step alone decides what goes into the three slots.
            switch (SingletonMonoBehaviour<TutorialManager>.Instance.CurrentProgress)
            {
                case TutorialManager.TutorialProgress.SkinshipItemTransferBef_1:
                    // the item to keep touchable, the skinship button to hold off until enough is moved
                    totalCount = m_TransferPefumeItems[0].gameObject;
                    perfumeItemsIndObj = m_SkinShipButton.gameObject;
                    break;
                case TutorialManager.TutorialProgress.SkinshipItemTransferAft_4:
                    // At this step the first slot carries the first item's current count, not an
                    // object, followed by the first item and the skinship button.
                    totalCount = m_TransferPefumeItems[0].Count;
                    perfumeItemsIndObj = m_TransferPefumeItems[0].gameObject;
                    skinShipButton = m_SkinShipButton.gameObject;
                    break;

                default:
                    break;

            }

            TutorialManager.TutorialProcessRun(totalCount, perfumeItemsIndObj, skinShipButton);
        }
    }

    /// <summary>
    /// 移動の合計を確認
    /// </summary>
    private int CheckTotalPefumeCount()
    {
        // Sums the counts across all items. An empty item array gives 0, which disables the mix
        // button.
        int totalCount = 0;

        for (int i = 0; i < m_TransferPefumeItems.Length; i++)
        {
            totalCount += m_TransferPefumeItems[i].Count;
        }

        return totalCount;
    }
    #endregion // BaseMenu


    #region コールバック

    #region 画面下部

    /// <summary>
    /// 混ぜるボタンが押されたら
    /// </summary>
    public void OnMix()
    {
        // Both of these happen before the request is sent. The result arrives later, in the
        // success callback registered in ApiSkinShipResult.
        ScreenManager.SuppressTransition = true;
        // 効果音を混ぜる
        SoundManager.PlaySE(2u, false);
        ApiSkinShipResult();
    }
    #endregion //下部

    #endregion //コールバック

    /// <summary>
    /// 香水瓶のパーティクルの表示順を変更
    /// </summary>
    private void BottleParticleOrderChange()
    {
        // Raises both bottle particle renderers to the same sorting order as the item break
        // particles, just before the animation shows them.
        m_BottleParticleCross.GetComponent<Renderer>().sortingOrder = BOTTLE_PARTICLE_ORDER;
        m_BottleParticleRiple.GetComponent<Renderer>().sortingOrder = BOTTLE_PARTICLE_ORDER;
    }

    /// <summary>
    /// 香水交換アニメーションの開始
    /// </summary>
    /// <param name="endCallback">終了時のコールバック</param>
    private IEnumerator TransferAnimStart(Action endCallback)
    {
        // Half a second passes before anything animates. SoundPlay then runs as its own coroutine,
        // so its effects overlap the animation instead of delaying it.
        yield return new WaitForSeconds(0.5f);

        StartCoroutine(SoundPlay());


        m_AnimCoverObj.SetActive(true);
        m_AnimBottleObj.SetActive(true);

        BottleParticleOrderChange();

        for (int i = 0; i < m_TransferPefumeItems.Length; i++)
        {
            // Only items with a nonzero count swap their static stone for the animated one and
            // play it. Items left at zero get their particles set back instead.
            if (m_TransferPefumeItems[i].Count != 0)
            {
                m_TransferPefumeItems[i].GetStoneObj.SetActive(false);
                m_TransferPefumeItems[i].GetAnimStoneObj.SetActive(true);

                m_TransferPefumeItems[i].BreakParticleOrderChenge(ITEM_BREAK_PARTICLE_ORADER);

                m_TransferPefumeItems[i].AnimEnabled();
            }
            else
            {
                m_TransferPefumeItems[i].ParticleOraderLayerSet(true);
            }
        }

        // Reads the stored API result, so this coroutine must not start before
        // m_SkinShipResultData is assigned. The bottle sprite name is built from the tier name of
        // the result's bottle type.
        int bottleType = m_SkinShipResultData.BottleType;
        ImageHelper.SetAtlasSprite(m_BottleImg, m_SkinShipUIAtlas, string.Format(GLASS_BASE_NAME, TextKeys2.GetTierName(bottleType)), true);

        // Both animators are enabled only here, after the sprites and objects above are in place.
        m_MixAnim.enabled = true;
        m_BottleAnim.enabled = true;

        bool isAnimEnd = false;

        //アニメーションが終了するのを待機
        while (true)
        {
            // Polls the mix animator once per frame. The state is sampled before the yield and
            // acted on after it, so the loop ends one frame after the check first succeeds.
            isAnimEnd = UserSession.IsAnimationInState(m_MixAnim, MIX_ANIM_HASH, 1);

            yield return null;

            if (isAnimEnd)
            {
                break;
            }
        }

        // A null callback just ends the coroutine. The only caller passes TransitionSkinShipADV.
        if (endCallback != null)
        {
            endCallback();
        }
    }

    /// <summary>
    /// スキンシップ結果APIの呼び出し.
    /// </summary>
    private void ApiSkinShipResult()
    {
        // Keys run from "1" upward, one per item, so reading "1" to "4" needs at least four items
        // or a KeyNotFoundException is thrown. For example, counts 3, 0, 5, 1 become
        // skinshipPoint1 to skinshipPoint4 as 3, 0, 5, 1.
        Dictionary<string, int> allCategoryCountList = GetAllCategoryCountList();

        Hashtable source = new Hashtable();
        source["userID"] = UserSession.UserId;
        source["userCardID"] = m_UserCardParamData.userCardID;
        source["mstCardID"] = m_UserCardParamData.mstCardId;
        source["skinshipPoint1"] = allCategoryCountList["1"];
        source["skinshipPoint2"] = allCategoryCountList["2"];
        source["skinshipPoint3"] = allCategoryCountList["3"];
        source["skinshipPoint4"] = allCategoryCountList["4"];

        // The tutorial uses its own endpoint. On success the result is stored and the animation
        // started before the tutorial advances.
        Api.Request(TutorialManager.IsTutorialActive ? "tutorial/skinshipProcess" : "skinship/process", source, result =>
        {
            ApiSkinShipResultSuccess(result);

            if (TutorialManager.IsTutorialActive)
            {
                TutorialManager.TutorialProcessRun(m_SkinShipButton);
            }

        }, ApiSkinShipFaild, true);
    }

    /// <summary>
    /// スキンシップ結果成功
    /// </summary>
    private void ApiSkinShipResultSuccess(object result)
    {
        // A null result leaves m_SkinShipResultData unchanged and starts neither the animation nor
        // the scene change.
        if (result != null)
        {
            m_SkinShipResultData = new SkinshipResultData(result);

            if (m_SkinShipResultData != null)
            {
                // The BGM fades over two seconds while the animation runs. The scene change itself
                // happens in the animation's end callback.
                SoundManager.FadeOutVolumeBGM(2f);

                // 香水交換のアニメーションの開始
                StartCoroutine(TransferAnimStart(TransitionSkinShipADV));
            }
        }
    }

    /// <summary>
    /// スキンシップ結果失敗
    /// </summary>
    private IEnumerator ApiSkinShipFaild()
    {
        yield return null;
    }

    /// <summary>
    /// スキンシップADVパートへの画面遷移
    /// </summary>
    private void TransitionSkinShipADV()
    {
        // The story scene receives the result's script name, the skinship category and the card
        // status menu as the screen to return to.
        Dictionary<string, object> source = new Dictionary<string, object>();
        source.Add("story_name", m_SkinShipResultData.Script);
        source.Add("type", StoryScene.StoryCategory.SKINSHIP);
        source.Add("back_menu", SceneId.SkinShipCardStatus);

        // The card data and result are handed to the card status menu before the story loads, so
        // they are already in place when the story returns there.
        SkinShipCardStatusMenu.SetSkinShipResultData(true, m_UserCardParamData, m_SkinShipResultData);

        StoryScene.Hash = source;

        // Fades to white over half a second, and the story scene loads only in the fade's
        // completion callback.
        ScreenManager.FadeOut(.5f, Color.white, () =>
        {
            UnitySceneManager.LoadScene(AppState.Story, null, true);
        });
    }

    /// <summary>
    /// 1つ前の画面戻る
    /// </summary>
    protected override void OnBack()
    {
        base.OnBack();

        ScreenManager.SuppressTransition = true;

        ScreenManager.FadeOut(() =>
        {
            // Passes the same card data back, so the card status menu reopens for the same card.
            UnitySceneManager.LoadMenu(SceneId.SkinShipCardStatus, new Dictionary<string, object> { { "userCardParamData", m_UserCardParamData } }, false);
        });
    }

    public void onStoneShop()
    {
    }

    /// <summary>
    /// 終了まで移動
    /// </summary>
    public override void OnExit()
    {
        base.OnExit();
    }

    /// <summary>
    /// 混ぜた数のリストを取得.
    /// </summary>
    /// <returns>混ぜた数のリスト</returns>
    private Dictionary<string, int> GetAllCategoryCountList()
    {
        Dictionary<string, int> categoryCountList = new Dictionary<string, int>();

        for (int i = 0; i < m_TransferPefumeItems.Length; i++)
        {
            // Keys are the item's 1-based position as a string, matching the skinshipPoint
            // numbering; the third item is stored under "3".
            categoryCountList.Add((i + 1).ToString(), m_TransferPefumeItems[i].Count);
        }

        return categoryCountList;
    }

    /// <summary>
    /// 香水交換のSE
    /// </summary>
    /// <returns></returns>
    private IEnumerator SoundPlay()
    {
        // The three effects play in sequence: the second 1.1 seconds after the first and the third
        // 0.8 seconds after that, about 1.9 seconds in all.
        SoundManager.PlaySE(1025u, false);
        yield return new WaitForSeconds(1.1f);

        SoundManager.PlaySE(1026u, false);
        yield return new WaitForSeconds(0.8f);

        SoundManager.PlaySE(1027u, false);
    }
}
