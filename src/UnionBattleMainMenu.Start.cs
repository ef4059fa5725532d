/*
 * Builds the union battle main menu when it opens, running as a coroutine driven by the raw menu
 * data. It first checks for three full-screen detours (opening or ending story, an ADV script, or
 * the final event scene); each hands control elsewhere and ends setup early. Otherwise it loads
 * the clan banner and fills the joined or not-joined view with union details, points, reward
 * preview, ranking list and battle button state. It then starts the menu music, initializes the
 * common UI and fades the screen in.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;


/// <summary>
/// ユニオンバトルメインメニュー
/// </summary>
public partial class UnionBattleMainMenu : BaseMenu
{
	/// <summary>
	/// Each yield break below ends the coroutine before the music, common UI and fade-in steps at
	/// the end. When rawMenuData is null, all menu filling is skipped and only those final steps
	/// run.
	/// </summary>
	IEnumerator Start(object rawMenuData)
	{
        // Every branch inside reads m_UnionBattleMenuData, which is built only here from the raw
        // data.
        if (rawMenuData != null)
        {
            m_UnionBattleMenuData = new EventDataSet(rawMenuData);

            // OP演出再生
            if (m_UnionBattleMenuData.StoryId != 0)
            {
                // A nonzero story id takes priority over every other screen.
                OPAndEDStoryPlay(m_UnionBattleMenuData.StoryId);
                yield break;
            }

            // ADV再生表示
            if ((IsForeverAndCheating() || IsThanksAndResentment()) && m_UnionBattleMenuData.ScriptLines.Count > 0)
            {
                // Plays the ADV only when the script has at least one line and one of the two
                // event checks passes. An empty script falls through to the normal menu.
                EventADVPlaying(m_UnionBattleMenuData.ScriptLines
                , m_UnionBattleMenuData.Status
                , EventInfoData.BaseEventID
                , EventUserData.GetTimingPhase());
                yield break;
            }

            // イベント終了時ラストシーン表示
            if (IsForeverAndCheatingFinish())
            {
                // Scene parameters for the blur scene, used by both load paths below.
                var param = new Dictionary<string, object>
                {
                    { "kamon_blur_{0}", EventInfoData.BaseEventID },
                    { "wait", 6 },
                };
                // 画面遷移前処理
                ScreenManager.SetTransitionUIState(true);

                // When the union layout screen is already current, the blur scene loads at once
                // with the extra true flag. Otherwise the screen fades out first and loads in the
                // fade callback.
                if (ScreenManager.CurrentScreenType == ScreenManager.ScreenState.LAYOUT_UNION)
                {
                    UnitySceneManager.LoadMenu(SceneId.LAYOUT_UNION_BLUR, param, true);
                }
                else
                {
                    ScreenManager.FadeOut(() =>
                    {
                        UnitySceneManager.LoadMenu(SceneId.LAYOUT_UNION_BLUR, param);
                    });
                }

                yield break;
            }

            m_EventPeriodLbl.text = EventInfoData.EventPeriodType;

            // クランバナー差し替え
            m_ResourceKeyList = new List<ulong>();
            // Waits for the banner load to finish before going on, so the tournament banner below,
            // if loaded, is set after it and stays on top.
            yield return StartCoroutine(SpriteLoader.LoadUnionBattleClanBanner(
                EventInfoData.ClanBannerId
                , (key, mstbannerstatus, sprite) => {
                    // バナー画像差し替え
                    ImageHelper.SetAtlasSprite(m_BannerImg, sprite, true);
                    // Each loaded key is recorded in the list created just above, so up to one key
                    // per banner load is kept.
                    m_ResourceKeyList.Add(key);
                }));

            // 開催中の場合はバナーを上書き
            if (IsEventStart())
            {
                // Loads into the same m_BannerImg, replacing the standard banner once the event
                // has started.
                yield return StartCoroutine(SpriteLoader.LoadUnionBattleClanTKBBanner(
                EventInfoData.ClanBannerId
                , (key, mstbannerstatus, sprite) => {
                    // バナー画像差し替え
                    ImageHelper.SetAtlasSprite(m_BannerImg, sprite, false);
                    m_ResourceKeyList.Add(key);
                }));
            }

            // ユニオンバトル未加入状態の画面を表示
            ChangeUnionSelectedUI();

            // 加入してる場合
            if (IsUnionSelected())
            {
                // ユニオンバトルイベント進行状態表示変更
                EventPeriodTypeUIChange();

                // イベント参加時
                if (IsJoinEvent())
                {
                    // ランキング報酬受け取り可能警告バッジ表示制御
                    m_UnionRankingRewardReceiveBadge.SetActive(EventUnionData.HasUnionRankingReward);
                    // 報酬一覧受け取り可能警告バッジ表示制御
                    m_RewardListReceiveBadge.SetActive(EventUserData.GetUnionDisplayFlag());

                    // ユニオン名前
                    UnionData mstPresentClanMemberColor = MasterTable<UnionData>.Lookup(EventUnionData.ClanBannerId.ToString());
                    // If the master lookup fails, the crest, its color, the union name and the
                    // union point labels keep their previous contents.
                    if (mstPresentClanMemberColor != null)
                    {
                        // バナー
                        ImageHelper.SetAtlasSprite(m_CrestImg, UserSession.GetAtlasSprite(m_CrestAtlas, EventUnionData.CrestId), false);

                        //色
                        m_CrestImg.color = UserSession.GetRGBAColor(EventUnionData.ClanBannerColorStr);

                        // ユニオン名
                        m_UserUnionNameLbl.text = string.Format(TextLocalizer.GetText(TextKeys.USER_NICK_NAME_FORMAT, "common_symbol_colon_half"), mstPresentClanMemberColor.ReadNameValue());

                        // ユニオンバトルポイント
                        m_UserUnionPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.UNION_BATTLE_POINT, string.Empty), EventUnionData.Point);
                    }

                    // 自分のポイント
                    switch (EventUserData.EditionType)
                    {
                        // Only the BEFORE and AFTER phases set a label; any other phase leaves
                        // m_PeriodTypeLbl as it was.
                        case ProfileData.TimingPhase.BEFORE:
                            m_PeriodTypeLbl.text = TextLocalizer.GetText(TextKeys.UNION_RANKING_OUT, "unionbattle_top_user_ranking_format");
                            break;
                        case ProfileData.TimingPhase.AFTER:
                            m_PeriodTypeLbl.text = TextLocalizer.GetText(TextKeys.UNION_RANKING_IN, "mst_enemy_id");
                            break;
                        default:
                            break;
                    }

                    // 自分の(所属ユニオンの)獲得ポイント
                    m_UserRaningGetPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.UNION_BATTLE_POINT, string.Empty), EventUserData.GetPointLabel());
                    // Uses the same point format as the earned-points label above.
                    m_UserRaningNextPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.UNION_BATTLE_POINT, string.Empty), EventUserData.GetWindowTextValue());

                    // 累積報酬表示
                    if (EventUserData.GetPresentAmount() != 0)
                    {
                        // The prefab is hidden before cloning so it is not shown beside the copy;
                        // with no reward amount it is hidden too.
                        m_RewardItemPrefab.gameObject.SetActive(false);
                        // The clone copies the prefab's inactive state, so it is activated on the
                        // next line. Passing true keeps its world position when parented under
                        // m_RewardParentTra.
                        RewardItem obj = Instantiate(m_RewardItemPrefab, m_RewardParentTra, true);
                        obj.gameObject.SetActive(true);
                        // データを入れる
                        yield return UserSession.LoadItemsByCount((BuildConfig.ItemCategory)EventUserData.GetPresentCount(), EventUserData.GetPresentAmount(),
                                            (atlas_path, item_id, sprite) =>
                                            {
                                                // The callback ignores the atlas path, item id and
                                                // sprite it receives, and fills the item from the
                                                // present count and amount.
                                                obj.SetSingle((RewardInfo)EventUserData.GetPresentCount(), EventUserData.GetPresentAmount());
                                            });
                    }
                    else
                    {
                        // With a zero amount no clone is made and the template stays hidden.
                        m_RewardItemPrefab.gameObject.SetActive(false);
                    }
                }

                // ユニオンランキング表示
                if (EventUnionData.RankingDataList.Count == 0)
                {
                    // ランキング情報がない場合の表示
                    m_UnionRankingWaitingTextObj.SetActive(true);
                }
                else
                {
                    // Hides the waiting text once at least one ranking entry exists.
                    m_UnionRankingWaitingTextObj.SetActive(false);
                    // 古い子を削除
                    if (m_UnionRankingItemRootTra.childCount != 0)
                    {
                        for (int i = 0; i < m_UnionRankingItemRootTra.childCount; i++)
                        {
                            // Destroy takes effect at the end of the frame, so childCount stays
                            // fixed during this loop and every old child is removed.
                            UnityEngine.Object.Destroy(m_UnionRankingItemRootTra.GetChild(i).gameObject);
                        }
                    }
                    ItemPool<UnionBattleRankingItem> rankingObjPool = new ItemPool<UnionBattleRankingItem>(m_UnionRankingItemPrefab, EventUnionData.RankingDataList.Count, m_UnionRankingItemRootTra, false);

                    // Index i is used for both the pool and RankingDataList, pairing each pooled
                    // row with the entry at the same position.
                    for (int i = 0; i < rankingObjPool.Count; i++)
                    {
                        //ユニオンバナー
                        UnionData mstPresentClanMemberColors = MasterTable<UnionData>.Lookup(EventUnionData.RankingDataList[i].ClanBannerId.ToString());
                        // A row whose banner lookup fails is left without Init.
                        if (mstPresentClanMemberColors != null)
                        {
                            rankingObjPool[i].Init(EventUnionData.RankingDataList[i].Rank, mstPresentClanMemberColors.ReadNameLabel(), EventUnionData.RankingDataList[i].Score);
                        }
                    }
                }


                // 自分のランキング表示
                m_UserRankingLbl.text = string.Format(TextLocalizer.GetText(TextKeys.UNION_BATTLE_TOP_RANKING_FORMAT, "jp.clinks.lib.notification.NotificationManager"), EventUserData.GetRankLabel());

                // イベント進行状態のボタン制御,警告アニメーション
                if (IsEventStart())
                {
                    // While the event is running and the battle state flag is set, the button
                    // switches to state 6 and starts blinking. In every other case it shows state
                    // 0, the normal battle button.
                    if (EventUserData.GetEventBattleState())
                    {
                        m_EventBattleBtnMultiSwitch.Switch(6);
                        // バトルボタン点滅開始
                        m_ImgBlink.StartBlinking();
                    }
                    else
                    {
                        // 普通バトル
                        m_EventBattleBtnMultiSwitch.Switch(0);
                    }
                }
                else
                {
                    // 普通バトル
                    m_EventBattleBtnMultiSwitch.Switch(0);
                }
            }
            else
            {
                // Players not in a union see the tutorial only until its step is completed. The
                // callback then starts the battle tutorial.
                if (!TutorialManager.IsStepCompleted(TutorialManager.ProgressStepInfo.UnionBattle))
                {
                    // チュートリアルを表示済みでなければ再生
                    TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.UnionBattle, () =>
                    {
                        UnionBattleTutorial.instance.StartBattleTutorial();
                    });
                }
            }
        }


        // Reached by every path that did not end early, including null menu data.
        SoundManager.PlayBgmByType(BuildConfig.SceneId.MainMenu);
		// 共通UI初期化（アニメ終了コールあり）
		CommonUIInitialize();

        // The back key is locked only once the fade-in completes.
        ScreenManager.FadeIn(() =>
        {
            // 入力を受け付けない
            InputManager.BackKeyEventLock(true);
        });
    }
}
