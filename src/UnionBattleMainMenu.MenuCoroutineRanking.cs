/*
 * Runs the opening of the union battle main menu as a resumable step machine. Each call reads
 * State, resets it to -1 and resumes at the saved step. Step 0 builds the menu data and then
 * either hands off to a story, an event script or the ending scene, or starts loading the key
 * visual. Step 1 loads the banner once the event has started, and later steps fill in the union
 * panel and the ranking list, with step 3 resuming after the reward sprite load. MoveNext5 and
 * AdvanceRankingFlow walk the same steps with different data accessors, button indices and music,
 * and the two SetKeyVisual methods record each loaded sprite's key in the owner's resource list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class UnionBattleMainMenu : BaseMenu
{
	private sealed partial class UnionBattleMenuCoroutine : IEnumerator, IDisposable, IEnumerator<object>
	{
		public bool MoveNext5()
		{
			// The unsigned cast turns a State of -1 into uint.MaxValue, so a run that has finished
			// lands in the default case. State is cleared before the switch, so any step that does
			// not set a new one ends the sequence.
			uint step = (uint)State;
			State = -1;
			bool showUnion = false;
			bool showRanking = false;
			switch (step)
			{
			case 0u:
				// With no raw data both flags stay false, and control skips to the shared tail,
				// which still plays music, initializes the common UI and fades in.
				if (RawMenuData == null)
				{
					break;
				}
				Owner.m_UnionBattleMenuData = new EventDataSet(RawMenuData);
				if (Owner.m_UnionBattleMenuData == null)
				{
					break;
				}
				// Three handoffs are checked in order: story, event script, then finished event.
				// Each one hands the screen off and returns without setting State, so the rest of
				// the menu is not built.
				if (Owner.m_UnionBattleMenuData.StoryId != 0u)
				{
					Owner.OPAndEDStoryPlay(Owner.m_UnionBattleMenuData.StoryId);
					return true;
				}
				if ((Owner.IsForeverAndCheating() || Owner.IsThanksAndResentment()) && Owner.m_UnionBattleMenuData.ScriptLines.Count != 0)
				{
					Owner.EventADVPlaying(Owner.m_UnionBattleMenuData.ScriptLines, Owner.m_UnionBattleMenuData.Status, Owner.EventInfoData.GetEventKind(), Owner.EventUserData.GetPhaseKind());
					return true;
				}
				if (Owner.IsForeverAndCheatingFinish())
				{
					ConfirmMenuArgs confirmMenuArgs = new ConfirmMenuArgs();
					confirmMenuArgs.Coroutine = this;
					confirmMenuArgs.SceneParams = new Dictionary<string, object>();
					confirmMenuArgs.SceneParams["achieve_id"] = Owner.EventInfoData.GetAchieveId();
					confirmMenuArgs.SceneParams["00"] = 3;
					ScreenManager.IsTransitioning = true;
					// In the tutorial screen state the ending scene loads at once. Otherwise the
					// fade-out finishes first and the args' callback then loads the menu.
					if (ScreenManager.GetScreenState() == ScreenManager.ScreenState.Tutorial)
					{
						UnitySceneManager.LoadMenu(SceneId.UnionBattleEnding, confirmMenuArgs.SceneParams, true);
					}
					else
					{
						ScreenManager.FadeOut(confirmMenuArgs.LoadEventAnnounceMenu);
					}
					return true;
				}
				Owner.m_EventPeriodLbl.text = Owner.EventInfoData.PeriodText;
				// A fresh list is made on each run, so the keys that SetKeyVisualInstant records
				// belong to this load only.
				Owner.m_ResourceKeyList = new List<ulong>();
				CoroutineHandle = Owner.StartCoroutine(SpriteLoader.LoadKeyVisual(Owner.EventInfoData.GetKeyVisualPath(), OnKeyVisualLoaded3));
				// When IsSynchronous is true, State stays -1, so the next call falls into the
				// default case and returns true without doing anything.
				if (!IsSynchronous)
				{
					State = 1;
				}
				return true;
			case 1u:
				// Before the event starts no banner is loaded, and the union panel is built in
				// this same call.
				if (Owner.IsEventStart())
				{
					CoroutineHandle = Owner.StartCoroutine(SpriteLoader.LoadBanner(Owner.EventInfoData.GetBannerPath(), OnBannerLoadedAnimated));
					if (!IsSynchronous)
					{
						State = 2;
					}
					return true;
				}
				showUnion = true;
				break;
			case 2u:
				showUnion = true;
				break;
			case 3u:
				showRanking = true;
				break;
			default:
				return true;
			}
			if (showUnion)
			{
				Owner.ChangeUnionSelectedUI();
				// If no union is selected, showRanking stays false and the ranking list is not
				// built. A player who is in a union but has not joined the event still gets the
				// ranking.
				if (Owner.IsUnionSelected())
				{
					Owner.EventPeriodTypeUIChange();
					if (Owner.IsJoinEvent())
					{
						Owner.m_UnionRankingRewardReceiveBadge.SetActive(Owner.EventUnionData.HasRankingReward);
						Owner.m_RewardListReceiveBadge.SetActive(Owner.EventUserData.GetUnionRewardFlag());
						CrestData = MasterTable<UnionData>.Lookup(Owner.EventUnionData.CrestId.ToString());
						if (CrestData != null)
						{
							ImageHelper.SetAtlasSprite(Owner.m_CrestImg, UserSession.GetCrestSprite(Owner.m_CrestAtlas, Owner.EventUnionData.GetCrestIconId()), false);
							Owner.m_CrestImg.color = UserSession.GetCrestColor(Owner.EventUnionData.GetCrestId());
							Owner.m_UserUnionNameLbl.text = string.Format(TextLocalizer.GetText(TextKeys.UnionName, "data_takeover_regist_faild_content"), CrestData.ReadNameTag());
							Owner.m_UserUnionPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.PointFormat, string.Empty), Owner.EventUnionData.GetUnionPoint());
						}
						// Only BEFORE and AFTER set the period label; any other phase leaves its
						// previous text in place.
						switch (Owner.EventUserData.GetTimingPhase())
						{
						case ProfileData.TimingPhase.BEFORE:
							Owner.m_PeriodTypeLbl.text = TextLocalizer.GetText(TextKeys.PeriodBefore, "masterVersion");
							break;
						case ProfileData.TimingPhase.AFTER:
							Owner.m_PeriodTypeLbl.text = TextLocalizer.GetText(TextKeys.PeriodAfter, "ElnotecMV_00");
							break;
						}
						Owner.m_UserRaningGetPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.PointFormat, string.Empty), Owner.EventUserData.GetPointText());
						Owner.m_UserRaningNextPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.PointFormat, string.Empty), Owner.EventUserData.GetWindowTextValue());
						// A zero present value hides the reward template. Otherwise a copy of the
						// template is placed under the reward parent, and the item load resumes at
						// step 3, which goes straight to the ranking.
						if (Owner.EventUserData.GetPresentValue() != 0u)
						{
							RewardHandler = new RewardClosure();
							RewardHandler.Coroutine = this;
							// The template is activated before Instantiate, so the copy starts out
							// active.
							Owner.m_RewardItemPrefab.gameObject.SetActive(true);
							RewardHandler.RewardView = UnityEngine.Object.Instantiate(Owner.m_RewardItemPrefab, Owner.m_RewardParentTra, false);
							CoroutineHandle = UserSession.LoadItemsByCount((BuildConfig.ItemCategory)Owner.EventUserData.GetPresentType(), Owner.EventUserData.GetPresentAmount(), RewardHandler.OnRewardSpriteLoaded);
							if (!IsSynchronous)
							{
								State = 3;
							}
							return true;
						}
						Owner.m_RewardItemPrefab.gameObject.SetActive(false);
					}
					showRanking = true;
				}
				else if (!TutorialManager.IsTutorialDone(TutorialManager.ProgressStepInfo.UnionBattle))
				{
					// The callback delegate is created once and cached, so repeated runs pass the
					// same instance.
					if (tutorialCallback == null)
					{
						tutorialCallback = LockBackKeyOnEnter;
					}
					TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.UnionBattle, tutorialCallback);
				}
			}
			if (showRanking)
			{
				// The waiting text is shown only for an empty ranking.
				if (Owner.EventUnionData.GetRankingList().Count == 0)
				{
					Owner.m_UnionRankingWaitingTextObj.SetActive(true);
				}
				else
				{
					Owner.m_UnionRankingWaitingTextObj.SetActive(false);
					if (Owner.m_UnionRankingItemRootTra.childCount != 0)
					{
						// Object.Destroy takes effect at the end of the frame, so childCount stays
						// the same during this loop and every old row is visited.
						for (int i = 0; i < Owner.m_UnionRankingItemRootTra.childCount; i++)
						{
							UnityEngine.Object.Destroy(Owner.m_UnionRankingItemRootTra.GetChild(i).gameObject);
						}
					}
					// The pool size comes from the entry count, but each row reads index j from
					// the union and ranking lists too, so those lists must be at least as long. A
					// row whose union is missing from the master table is left without Init.
					ItemPool<UnionBattleRankingItem> rankingPool = new ItemPool<UnionBattleRankingItem>(Owner.m_UnionRankingItemPrefab, Owner.EventUnionData.GetRankingEntries().Count, Owner.m_UnionRankingItemRootTra, true);
					for (int j = 0; j < rankingPool.Count; j++)
					{
						UnionData unionData = MasterTable<UnionData>.Lookup(Owner.EventUnionData.GetRankingUnions()[j].GetUnionId().ToString());
						if (unionData != null)
						{
							rankingPool[j].Init(Owner.EventUnionData.GetRankingList()[j].GetRankText(), unionData.ReadNameFull(), Owner.EventUnionData.RankingList[j].Point);
						}
					}
				}
				Owner.m_UserRankingLbl.text = string.Format(TextLocalizer.GetText(TextKeys.RankingFormat, "back_menu"), Owner.EventUserData.Rank);
				// The button index depends on event start and the battle flag: 2 plus blinking
				// when the flag is set, 1 when it is not, and Switch(0) before the event starts.
				if (Owner.IsEventStart())
				{
					if (Owner.EventUserData.EventBattleFlag)
					{
						Owner.m_EventBattleBtnMultiSwitch.SwitchTo(2);
						Owner.m_ImgBlink.StartBlink();
					}
					else
					{
						Owner.m_EventBattleBtnMultiSwitch.SwitchTo(1);
					}
				}
				else
				{
					Owner.m_EventBattleBtnMultiSwitch.Switch(0);
				}
			}
			// Every path that reaches this tail runs it, including the empty-data case, so the
			// screen is faded back in.
			SoundManager.PlayBGM(BuildConfig.SceneId.Title);
			Owner.CommonUIInitialize();
			// Cached the same way as the tutorial callback.
			if (fadeInCallback == null)
			{
				fadeInCallback = HideScreenOverlay;
			}
			ScreenManager.StartFadeIn(fadeInCallback);
			return true;
		}

		/// <summary>
		/// Restarting is not supported; running the steps again needs a new instance.
		/// </summary>
		public void Reset3()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Sets the key visual, passing false as the third argument where SetKeyVisualAnimated
		/// passes true, and records the resource key. It relies on step 0 having created
		/// m_ResourceKeyList.
		/// </summary>
		internal void SetKeyVisualInstant(ulong resourceKey, ResourceHandle handle, Sprite sprite)
		{
			ImageHelper.SetAtlasSprite(Owner.m_KeyVisualImg, sprite, false);
			Owner.m_ResourceKeyList.Add(resourceKey);
		}

		/// <summary>
		/// Walks the same steps as MoveNext5, but returns false after starting each load and
		/// differs in its accessors, transition handling, button indices and background music.
		/// </summary>
		public bool AdvanceRankingFlow()
		{
			uint step = (uint)State;
			State = -1;
			bool showUnion = false;
			bool showRanking = false;
			switch (step)
			{
			case 0u:
				if (RawMenuData == null)
				{
					break;
				}
				Owner.m_UnionBattleMenuData = new EventDataSet(RawMenuData);
				if (Owner.m_UnionBattleMenuData == null)
				{
					break;
				}
				if (Owner.m_UnionBattleMenuData.StoryId != 0u)
				{
					Owner.OPAndEDStoryPlay(Owner.m_UnionBattleMenuData.StoryId);
					return true;
				}
				if ((Owner.IsForeverAndCheating() || Owner.IsThanksAndResentment()) && Owner.m_UnionBattleMenuData.ScriptLines.Count != 0)
				{
					Owner.EventADVPlaying(Owner.m_UnionBattleMenuData.ScriptLines, Owner.m_UnionBattleMenuData.Status, Owner.EventInfoData.EventKind, Owner.EventUserData.EditionType);
					return true;
				}
				if (Owner.IsForeverAndCheatingFinish())
				{
					ConfirmMenuArgs confirmMenuArgs = new ConfirmMenuArgs();
					confirmMenuArgs.Coroutine = this;
					confirmMenuArgs.SceneParams = new Dictionary<string, object>();
					confirmMenuArgs.SceneParams["effect_time"] = Owner.EventInfoData.GetEffectTime();
					confirmMenuArgs.SceneParams["userLevel"] = 5;
					// Here the transition flag is cleared, and the direct load happens in the
					// Story screen state instead of the tutorial state.
					ScreenManager.SetTransitioning(false);
					if (ScreenManager.GetScreenState() == ScreenManager.ScreenState.Story)
					{
						UnitySceneManager.LoadMenu(SceneId.UnionBattleResult, confirmMenuArgs.SceneParams, true);
					}
					else
					{
						ScreenManager.StartFadeOut(confirmMenuArgs.LoadMenuCodeMinus113);
					}
					return true;
				}
				Owner.m_EventPeriodLbl.text = Owner.EventInfoData.GetPeriodText();
				Owner.m_ResourceKeyList = new List<ulong>();
				CoroutineHandle = Owner.StartCoroutine(SpriteLoader.LoadKeyVisual(Owner.EventInfoData.GetKeyVisualName(), OnKeyVisualLoaded2));
				if (!IsSynchronous)
				{
					State = 1;
				}
				// Returns false after starting the load, where MoveNext5 returns true.
				return false;
			case 1u:
				if (Owner.IsEventStart())
				{
					CoroutineHandle = Owner.StartCoroutine(SpriteLoader.LoadBanner(Owner.EventInfoData.GetBannerName(), OnBannerLoadedAnimatedRetry));
					if (!IsSynchronous)
					{
						State = 2;
					}
					return false;
				}
				showUnion = true;
				break;
			case 2u:
				showUnion = true;
				break;
			case 3u:
				showRanking = true;
				break;
			default:
				return true;
			}
			if (showUnion)
			{
				Owner.ChangeUnionSelectedUI();
				if (Owner.IsUnionSelected())
				{
					Owner.EventPeriodTypeUIChange();
					if (Owner.IsJoinEvent())
					{
						Owner.m_UnionRankingRewardReceiveBadge.SetActive(Owner.EventUnionData.RankingRewardAvailable);
						Owner.m_RewardListReceiveBadge.SetActive(Owner.EventUserData.UserRewardBadge);
						CrestData = MasterTable<UnionData>.Lookup(Owner.EventUnionData.GetCrestId().ToString());
						if (CrestData != null)
						{
							ImageHelper.SetAtlasSprite(Owner.m_CrestImg, UserSession.GetCrestSprite(Owner.m_CrestAtlas, Owner.EventUnionData.GetCrestId()), false);
							Owner.m_CrestImg.color = UserSession.GetCrestColor(Owner.EventUnionData.GetCrestColorId());
							Owner.m_UserUnionNameLbl.text = string.Format(TextLocalizer.GetText(TextKeys.UnionName, "/"), CrestData.ReadNameCode());
							Owner.m_UserUnionPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.PointFormat, string.Empty), Owner.EventUnionData.GetUnionPointTotal());
						}
						switch (Owner.EventUserData.EditionType)
						{
						case ProfileData.TimingPhase.BEFORE:
							Owner.m_PeriodTypeLbl.text = TextLocalizer.GetText(TextKeys.PeriodBefore, "userID");
							break;
						case ProfileData.TimingPhase.AFTER:
							Owner.m_PeriodTypeLbl.text = TextLocalizer.GetText(TextKeys.PeriodAfter, "pvpBattleData");
							break;
						}
						Owner.m_UserRaningGetPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.PointFormat, string.Empty), Owner.EventUserData.GetPointLabel());
						Owner.m_UserRaningNextPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.PointFormat, string.Empty), Owner.EventUserData.GetRewardText());
						if (Owner.EventUserData.PresentValue != 0u)
						{
							RewardHandler = new RewardClosure();
							RewardHandler.Coroutine = this;
							Owner.m_RewardItemPrefab.gameObject.SetActive(true);
							// Passing true keeps the copy's world position rather than placing it
							// relative to the parent, unlike the false passed in MoveNext5.
							RewardHandler.RewardView = UnityEngine.Object.Instantiate(Owner.m_RewardItemPrefab, Owner.m_RewardParentTra, true);
							CoroutineHandle = UserSession.LoadItemsByCategory((BuildConfig.ItemCategory)Owner.EventUserData.GetPresentTypeValue(), Owner.EventUserData.GetPresentAmount(), RewardHandler.OnRewardSpriteReady);
							if (!IsSynchronous)
							{
								State = 3;
							}
							return false;
						}
						Owner.m_RewardItemPrefab.gameObject.SetActive(false);
					}
					showRanking = true;
				}
				else if (!TutorialManager.IsSeccondProgress(TutorialManager.ProgressStepInfo.UnionBattle))
				{
					if (tutorialCallback == null)
					{
						tutorialCallback = UnlockBackKey2;
					}
					TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.UnionBattle, tutorialCallback);
				}
			}
			if (showRanking)
			{
				if (Owner.EventUnionData.GetRankingSummary().Count == 0)
				{
					Owner.m_UnionRankingWaitingTextObj.SetActive(true);
				}
				else
				{
					Owner.m_UnionRankingWaitingTextObj.SetActive(false);
					if (Owner.m_UnionRankingItemRootTra.childCount != 0)
					{
						for (int k = 0; k < Owner.m_UnionRankingItemRootTra.childCount; k++)
						{
							UnityEngine.Object.Destroy(Owner.m_UnionRankingItemRootTra.GetChild(k).gameObject);
						}
					}
					// The pool is sized from RankingList, and each row also reads
					// GetRankingUnionList at the same index for the union id and point, so both
					// lists must line up.
					ItemPool<UnionBattleRankingItem> rankingPool = new ItemPool<UnionBattleRankingItem>(Owner.m_UnionRankingItemPrefab, Owner.EventUnionData.RankingList.Count, Owner.m_UnionRankingItemRootTra, true);
					for (int l = 0; l < rankingPool.Count; l++)
					{
						UnionData unionData = MasterTable<UnionData>.Lookup(Owner.EventUnionData.GetRankingUnionList()[l].Id.ToString());
						if (unionData != null)
						{
							rankingPool[l].Init(Owner.EventUnionData.RankingList[l].GetRankText(), unionData.Name, Owner.EventUnionData.GetRankingUnionList()[l].Point);
						}
					}
				}
				Owner.m_UserRankingLbl.text = string.Format(TextLocalizer.GetText(TextKeys.RankingFormat, "title"), Owner.EventUserData.GetRank());
				// The button indices here are 4 plus blinking when the flag is set and 1
				// otherwise. Index 1 is also used before the event starts, so the no-flag and
				// not-started cases look the same.
				if (Owner.IsEventStart())
				{
					if (Owner.EventUserData.GetEventBattleFlagState())
					{
						Owner.m_EventBattleBtnMultiSwitch.SwitchTo(4);
						Owner.m_ImgBlink.StartBlink();
					}
					else
					{
						Owner.m_EventBattleBtnMultiSwitch.SwitchTo(1);
					}
				}
				else
				{
					Owner.m_EventBattleBtnMultiSwitch.SwitchTo(1);
				}
			}
			SoundManager.PlayBgmByType(BuildConfig.SceneId.ADVUesugi);
			Owner.CommonUIInitialize();
			if (fadeInCallback == null)
			{
				fadeInCallback = ClearTransitionFlag;
			}
			ScreenManager.FadeIn(fadeInCallback);
			return true;
		}

		/// <summary>
		/// Same as SetKeyVisualInstant, but passes true to SetAtlasSprite.
		/// </summary>
		internal void SetKeyVisualAnimated(ulong resourceKey, ResourceHandle handle, Sprite sprite)
		{
			ImageHelper.SetAtlasSprite(Owner.m_KeyVisualImg, sprite, true);
			Owner.m_ResourceKeyList.Add(resourceKey);
		}
	}
}
