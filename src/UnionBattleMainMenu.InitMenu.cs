/*
 * Sets up the union battle menu from the EventDataSet passed in the argument dictionary. A
 * non-zero StoryId, pending script lines or a finished-event check hands control to story
 * playback, script playback or a load of SceneId.MissionDaily, and the coroutine ends there.
 * Otherwise it loads key visual sprites, fills the union, reward and ranking UI when a union is
 * selected, and picks the battle button state. The yields make each sprite load finish before the
 * next step runs. Only this path reaches the BGM, CommonUIInitialize and the fade-in at the end.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class UnionBattleMainMenu : BaseMenu
{
    /// <summary>
    /// Always reports SceneId.MissionEvent, whatever the event state.
    /// </summary>
    public SceneId GetMenuName()
    {
        return SceneId.MissionEvent;
    }

    /// <summary>
    /// Coroutine that reads the event data from argument and leaves through one of several early
    /// exits, or falls through to the end.
    /// </summary>
    protected IEnumerator OnInitMenu(object sender, Dictionary<string, object> argument = null)
    {
        // The data is stored under the type's name; a value of another type becomes null through
        // the as cast.
        m_UnionBattleMenuData = argument[typeof(EventDataSet).Name] as EventDataSet;
        if (m_UnionBattleMenuData == null)
        {
            // Without event data the menu backs out at once and none of the UI is built.
            SendBackKey();
            yield break;
        }

        // A non-zero StoryId takes priority over every other branch.
        if (m_UnionBattleMenuData.StoryId != 0)
        {
            OPAndEDStoryPlay(m_UnionBattleMenuData.StoryId);
            yield break;
        }
        else if (IsForeverAndCheating() || IsThanksAndResentment())
        {
            // Pending script lines are played first, with the event status and edition type,
            // before the menu is built.
            if (m_UnionBattleMenuData.ScriptLines.Count != 0)
            {
                EventADVPlaying(m_UnionBattleMenuData.ScriptLines, m_UnionBattleMenuData.Status, EventInfoData.MCGMEPNPPKB(), EventUserData.EditionType);
                yield break;
            }
            else if (IsForeverAndCheatingFinish())
            {
                // The dictionary is captured by the delegate below, so both load paths pass the
                // same arguments.
                Dictionary<string, object> dictionary = new Dictionary<string, object>();
                dictionary["兆"] = EventInfoData.PCPDIFAEJAB();
                dictionary["common/registPushToken"] = 0;
                ScreenManager.NNCPIHMHKJI(true);
                // When the screen state is already FadeIn the load runs now; otherwise it is
                // deferred into the delegate given to ScreenManager.NDKNKEFJJPH.
                if (ScreenManager.AOAHKIIOLAE() == ScreenManager.ScreenState.FadeIn)
                {
                    UnitySceneManager.LoadMenu(SceneId.MissionDaily, dictionary, false);
                }
                else
                {
                    ScreenManager.NDKNKEFJJPH(delegate
                    {
                        UnitySceneManager.LoadMenu(SceneId.MissionDaily, dictionary, false);
                    });
                }
                yield break;
            }
            else
            {
                m_EventPeriodLbl.text = EventInfoData.EJBDJMOINEP();
                // Rebuilt on every init; resource keys from the sprite callbacks below are
                // collected here.
                m_ResourceKeyList = new List<ulong>();
                // Waiting on the coroutine means the key visual is set before the later steps;
                // this branch passes true to SetAtlasSprite, the plain branch below passes false.
                yield return StartCoroutine(SpriteLoader.OKEOICOJANL(EventInfoData.DLKKBCHBMHF(), delegate(ulong resourceKey, ResourceHandle handle, UnityEngine.Sprite sprite)
                {
                    ImageHelper.SetAtlasSprite(m_KeyVisualImg, sprite, true);
                    m_ResourceKeyList.Add(resourceKey);
                }));
            }
        }
        else
        {
            m_EventPeriodLbl.text = EventInfoData.EJBDJMOINEP();
            m_ResourceKeyList = new List<ulong>();
            yield return StartCoroutine(SpriteLoader.OKEOICOJANL(EventInfoData.DLKKBCHBMHF(), delegate(ulong resourceKey, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                ImageHelper.SetAtlasSprite(m_KeyVisualImg, sprite, false);
                m_ResourceKeyList.Add(resourceKey);
            }));
        }
        // After the event starts, a second sprite from another loader is applied to the same key
        // visual image, and its key is also recorded.
        if (IsEventStart())
        {
            yield return StartCoroutine(SpriteLoader.BJMEPCBGKEA(EventInfoData.FLLOACOPNCL(), delegate(ulong resourceKey, ResourceHandle handle, UnityEngine.Sprite sprite)
            {
                ImageHelper.SetAtlasSprite(m_KeyVisualImg, sprite, false);
                m_ResourceKeyList.Add(resourceKey);
            }));
        }
        ChangeUnionSelectedUI();
        if (IsUnionSelected())
        {
            EventPeriodTypeUIChange();
            if (IsJoinEvent())
            {
                m_UnionRankingRewardReceiveBadge.SetActive(EventUnionData.HPFIGCGFGHH());
                m_RewardListReceiveBadge.SetActive(EventUserData.UserRewardBadge);
                // The union is looked up by its id as a string; if it is missing, the crest, name
                // and point labels keep their previous values.
                UnionData unionData = MasterTable<UnionData>.Lookup(EventUnionData.ABPDKBBMEBN.ToString());
                if (unionData != null)
                {
                    ImageHelper.SetAtlasSprite(m_CrestImg, UserSession.FNGOGCNNHOL(m_CrestAtlas, EventUnionData.ABPDKBBMEBN), true);
                    m_CrestImg.color = UserSession.EJIKAGJLFBC(EventUnionData.CGGJONLAABD());
                    m_UserUnionNameLbl.text = string.Format(TextLocalizer.GetText(TextKeys.BOOGJHIJJEL, "appIdToken"), unionData.ReadNameKey());
                    m_UserUnionPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.KGPHIHMNKBK, string.Empty), EventUnionData.LEJGIBKCAPB());
                }
                // Only BEFORE and AFTER set the period label; any other phase leaves its text
                // unchanged.
                switch (EventUserData.EditionType)
                {
                    case ProfileData.TimingPhase.BEFORE:
                        m_PeriodTypeLbl.text = TextLocalizer.GetText(TextKeys.AEPFMLENHOB, "targetUserID");
                        break;
                    case ProfileData.TimingPhase.AFTER:
                        m_PeriodTypeLbl.text = TextLocalizer.GetText(TextKeys.APLJPCCFGMF, "ulh");
                        break;
                    default:
                        break;
                }
                m_UserRaningGetPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.KGPHIHMNKBK, string.Empty), EventUserData.Point);
                m_UserRaningNextPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.KGPHIHMNKBK, string.Empty), EventUserData.NextRewardPoint);
                if (EventUserData.GetPresentValue() != 0)
                {
                    // The prefab is hidden first so the clone made from it starts inactive and is
                    // shown only after its sprite is loaded.
                    m_RewardItemPrefab.gameObject.SetActive(false);
                    RewardItem rewardItem = UnityEngine.Object.Instantiate(m_RewardItemPrefab, m_RewardParentTra, true);
                    yield return StartCoroutine(UserSession.LoadItemsByCategory((BuildConfig.ItemCategory)EventUserData.GetApplicationLayer(), EventUserData.PresentValue, delegate(string itemName, ulong resourceKey, UnityEngine.Sprite sprite)
                    {
                        ImageHelper.SetAtlasSprite(rewardItem.m_ItemImage, sprite, true);
                    }));
                    // The new reward item is shown after its sprite is set.
                    rewardItem.gameObject.SetActive(true);
                }
                else
                {
                    // With a present value of zero, no reward item is created.
                    m_RewardItemPrefab.gameObject.SetActive(false);
                }
            }
            // An empty ranking list shows the waiting text and builds no rows.
            if (EventUnionData.BMHBNPAEKOI().Count == 0)
            {
                m_UnionRankingWaitingTextObj.SetActive(true);
            }
            else
            {
                m_UnionRankingWaitingTextObj.SetActive(false);
                if (m_UnionRankingItemRootTra.childCount != 0)
                {
                    // Object.Destroy takes effect at the end of the frame, so childCount does not
                    // shrink during the loop and every child is visited.
                    for (int i = 0; i < m_UnionRankingItemRootTra.childCount; i++)
                    {
                        UnityEngine.Object.Destroy(m_UnionRankingItemRootTra.GetChild(i).gameObject);
                    }
                }
                // The pool is sized by LOGHNMGMNHL().Count, while each row reads its union id from
                // ODNLCKLDNLP[j] and its data from BMHBNPAEKOI()[j].
                ItemPool<UnionBattleRankingItem> rankingPool = new ItemPool<UnionBattleRankingItem>(m_UnionRankingItemPrefab, EventUnionData.LOGHNMGMNHL().Count, m_UnionRankingItemRootTra, true);
                // Rows start at index zero. A rank whose guild is missing
                // from the master table keeps its row uninitialised.
                for (int j = 0; j < rankingPool.Count; j++)
                {
                    UnionData rankingUnionData = MasterTable<UnionData>.Lookup(EventUnionData.ODNLCKLDNLP[j].FMHHHCFBIBC().ToString());
                    if (rankingUnionData != null)
                    {
                        rankingPool[j].Init(EventUnionData.BMHBNPAEKOI()[j].NFGAKIGGLNJ, rankingUnionData.ReadNameCode(), EventUnionData.BMHBNPAEKOI()[j].ABEANANEJNF());
                    }
                }
            }
            m_UserRankingLbl.text = string.Format(TextLocalizer.GetText(TextKeys.DHGCBEJMMNC, "ranking"), EventUserData.GetRankName());
            // Switch index: 8 if the event has started and HasEventBattle is true (the blink also
            // starts), 1 if it has started without one, 0 before the start.
            if (IsEventStart())
            {
                if (EventUserData.HasEventBattle())
                {
                    m_EventBattleBtnMultiSwitch.Switch(8);
                    m_ImgBlink.DOLDGBHEHFN();
                }
                else
                {
                    m_EventBattleBtnMultiSwitch.Switch(1);
                }
            }
            else
            {
                m_EventBattleBtnMultiSwitch.Switch(0);
            }
        }
        else if (!TutorialManager.IsTutorialDone(TutorialManager.ProgressStepInfo.UnionBattle))
        {
            // With no union selected, the union battle tutorial runs only if it is not yet done.
            TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.UnionBattle, LockBackKeyAlt);
        }
        // Only reached when no early exit was taken.
        SoundManager.PlayBGM(BuildConfig.SceneId.Eventnotice);
        CommonUIInitialize();
        ScreenManager.FadeIn(EnableScreenOverlay);
    }
}
