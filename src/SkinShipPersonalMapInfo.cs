/*
 * Shows a card's personal-map score and routes the panel's buttons. Init and InitUpdate both go
 * through InitCommon, which stores the card and the evolution callback and sets the story button
 * and both score labels; each then hands the card to the PersonalMapMenu, with InitUpdate also
 * passing the earlier card. The map update, skip and category-close calls only forward to that
 * menu. The evolution button plays a sound and runs the stored callback, and the story button
 * plays the same sound and fades out to the story selection menu with the stored card.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// パーソナルマップ情報
/// </summary>
public class SkinShipPersonalMapInfo : MonoBehaviour {
    [SerializeField]
    private GameObject m_CardStoryBtn;                          //!< カードストーリー進化ボタン

    [SerializeField]
    private PersonalMapMenu m_PersonalMapMenu;                  //!< パーソナルマップ

    [SerializeField]
    private Text m_PersonalTotalScoreLbl;                       //!< パーソナルマップ合計下側文字

    [SerializeField]
    private Text m_PersonalTotalScorePointLbl;                  //!< パーソナルマップ合計下側小数点移行文字

    private CardData4 m_CardParam;                              //!< カードパラメーター情報

    private Action m_EvolutionBtnCallback;                      //!< 進化ボタン処理

    private const string PERIOD_FORMAT = ".";

    private void InitCommon(CardData4 cardParam, Action evolutionCallback)
    {
        m_CardParam = cardParam;
        m_EvolutionBtnCallback = evolutionCallback;

        // 進化持ちではないので、ストーリー進化ボタンなし
        if(cardParam.AELDHLNJCOH == 0)
        {
            m_CardStoryBtn.SetActive(false);
        }
        else
        {
            // Both branches set the state, so a panel reused for another card never keeps the
            // previous card's button state.
            m_CardStoryBtn.SetActive(true);
        }

        // カード情報別枠（Personal）
        m_PersonalTotalScoreLbl.text = Mathf.FloorToInt(cardParam.IHBONHMJNKN).ToString() + PERIOD_FORMAT;
        // The fractional part scaled by ten, to one place. For example, a
        // score of 12.34 gives 0.34, which shows as 3.4. The integer label above shows "12.".
        m_PersonalTotalScorePointLbl.text
            = System.Math.Round(
                (double)(cardParam.IHBONHMJNKN - (int)cardParam.IHBONHMJNKN) * 10d, 
                1,
                MidpointRounding.AwayFromZero
            ) + TextKeys.KNDEFDGLJEE;
    }

    /// <summary>
    /// 初期化
    /// </summary>
    public void Init(CardData4 cardParam, Action evolutionCallback, Action<bool> categoryWindowCloseCallback)
    {
        InitCommon(cardParam, evolutionCallback);
        m_PersonalMapMenu.Init(cardParam, categoryWindowCloseCallback);
    }

    /// <summary>
    /// 初期化（アップデート用）
    /// </summary>
    public void InitUpdate(CardData4 cardParam, CardData4 beforeCardParam, Action evolutionCallback, Action<bool> categoryWindowCloseCallback)
    {
        // The labels always show the new card; only the map menu receives the earlier card.
        InitCommon(cardParam, evolutionCallback);
        m_PersonalMapMenu.InitUpdate(cardParam, beforeCardParam, categoryWindowCloseCallback);
    }

    /// <summary>
    /// パーソナルマップのアップデート前に最新に更新しておく
    /// </summary>
    public IEnumerator MapUpdateCoroutine(CardData4 cardParam, Action endCallback = null)
    {
        // パーソナルマップアップデート
        StartCoroutine(m_PersonalMapMenu.UpdateStart(cardParam, endCallback));
        // Returns at once: the map update runs as its own coroutine on this component, so a caller
        // yielding on this method does not wait for it.
        yield break;
    }

    public void MapUpdateStop()
    {
        m_PersonalMapMenu.MapUpdateSkip();
    }

    public void MapCategoryWindowClose()
    {
        m_PersonalMapMenu.CategoryWindowClose();
    }

    /// <summary>
    /// 進化する
    /// </summary>
    public void OnEvolution()
    {
        SoundManager.PlaySE(2, false);
        // Before any init call the callback is null, and the button only plays its sound.
        if (m_EvolutionBtnCallback != null)
            m_EvolutionBtnCallback();
    }

    /// <summary>
    /// ストーリー進化画面を開く
    /// </summary>
    public void OnStory()
    {
        SoundManager.PlaySE(2, false);

        // ストーリー進化画面に遷移
        OnStorySelect();
    }

    private void OnStorySelect()
    {
        // ストーリーステージ選択
        var sceneInfo = new Dictionary<string, object>()
        {
            {"selected_card_param", m_CardParam},
            {"back_menu", SceneId.SkinShipCardStatus},
        };

        // The menu load runs as the fade-out's callback, with the card and a back_menu scene id as
        // its parameters.
        ScreenManager.FadeOut(() => UnitySceneManager.LoadMenu(SceneId.MenuCardStorySelect, sceneInfo, false));
    }
}
