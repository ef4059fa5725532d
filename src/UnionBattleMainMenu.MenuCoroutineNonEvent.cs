/*
 * Drives the union battle main menu's setup as a hand-written state machine that Unity runs as a
 * coroutine. Two parallel step methods differ in which data accessors, scene targets, button
 * indices and callbacks they use. Each call reads State, resets it to -1 and performs one phase.
 * It then either stores the handle of an async load in CoroutineHandle (exposed by the Current
 * getters) and returns true, or returns false once the menu is shown or another screen takes over.
 * State 0 parses menu data and loads the key visual, state 1 may load the banner, states 1 and 2
 * fill union and reward info, and state 3 fills the ranking; the reset methods and Suspend only
 * clear or pin the state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public partial class UnionBattleMainMenu : BaseMenu
{
	private sealed partial class UnionBattleMenuCoroutine : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Runs one step of the state machine. State is cleared to -1 before any work, so a step
		/// that yields without storing a next state (as when IsSynchronous is set) makes the
		/// following call exit at once with false. Example: a call with State 0 starts the key
		/// visual load, sets State 1 and returns true; the next call, with State 1 and the event
		/// not started, falls straight into the union block.
		/// </summary>
		public bool AdvanceForNonEvent()
		{
			int state = State;
			State = -1;
			// Any state outside 0..3, including the -1 left by a finished, reset or suspended run,
			// ends the coroutine without touching the UI.
			if (state < 0 || state > 3)
			{
				return false;
			}
			// With State 0 but no RawMenuData, every phase block is skipped and the method goes
			// straight to the closing BGM, UI setup and fade-in.
			if (state == 0 && RawMenuData != null)
			{
				Owner.m_UnionBattleMenuData = new EventDataSet(RawMenuData);
				if (Owner.m_UnionBattleMenuData != null)
				{
					// A nonzero story id hands control to story playback and ends this run before
					// any menu UI is built.
					if (Owner.m_UnionBattleMenuData.StoryId != 0)
					{
						Owner.OPAndEDStoryPlay(Owner.m_UnionBattleMenuData.StoryId);
						return false;
					}
					if (Owner.IsForeverAndCheating() || Owner.IsThanksAndResentment())
					{
						// Script playback only starts when there are script lines; with an empty
						// list, flow continues to the finish check below.
						if (Owner.m_UnionBattleMenuData.ScriptLines.Count != 0)
						{
							Owner.EventADVPlaying(Owner.m_UnionBattleMenuData.ScriptLines, Owner.m_UnionBattleMenuData.Status, Owner.EventInfoData.GetEventType(), Owner.EventUserData.GetTimingPhase());
							return false;
						}
					}
					if (Owner.IsForeverAndCheatingFinish())
					{
						// The args object keeps a back-reference to this coroutine, and its
						// callback loads the finish menu after the fade using these scene params.
						ConfirmMenuArgs menuArgs = new ConfirmMenuArgs();
						menuArgs.Coroutine = this;
						menuArgs.SceneParams = new Dictionary<string, object>();
						menuArgs.SceneParams["open_menu"] = Owner.EventInfoData.GetFinishMenuName();
						menuArgs.SceneParams["{0}%"] = 8;
						ScreenManager.SetLocking(true);
						// In the battle phase the finish menu loads at once; elsewhere the screen
						// fades out first and the load runs from the fade-out callback.
						if (ScreenManager.NowScreenPhase == ScreenManager.ScreenState.Battle)
						{
							UnitySceneManager.LoadMenu(SceneId.EventFinishMenu, menuArgs.SceneParams, true);
						}
						else
						{
							ScreenManager.FadeOut(menuArgs.LoadMenuCodeMinus114);
						}
						return false;
					}
					Owner.m_EventPeriodLbl.text = Owner.EventInfoData.GetPeriodLabel();
					// The resource key list is replaced with a fresh empty list each time the menu
					// is set up.
					Owner.m_ResourceKeyList = new List<ulong>();
					// Returning true yields CoroutineHandle, so Unity waits for the key visual
					// load before calling this method again.
					CoroutineHandle = Owner.StartCoroutine(SpriteLoader.LoadKeyVisual(Owner.EventInfoData.GetKeyVisualName(), OnKeyVisualLoaded4));
					if (!IsSynchronous)
					{
						State = 1;
					}
					return true;
				}
			}
			// State 3 is only stored after the reward load starts, so resuming there goes straight
			// to the ranking section.
			bool showRanking = state == 3;
			// The banner loads only while the event has started; otherwise state 1 falls through
			// to the union section in the same call.
			if (state == 1 && Owner.IsEventStart())
			{
				CoroutineHandle = Owner.StartCoroutine(SpriteLoader.LoadBanner(Owner.EventInfoData.GetBannerPath(), OnBannerLoaded2));
				if (!IsSynchronous)
				{
					State = 2;
				}
				return true;
			}
			if (state == 1 || state == 2)
			{
				Owner.ChangeUnionSelectedUI();
				// Without a selected union, showRanking stays false and the ranking block is
				// skipped. The tutorial step runs only if its progress has not been recorded.
				if (Owner.IsUnionSelected())
				{
					Owner.EventPeriodTypeUIChange();
					if (Owner.IsJoinEvent())
					{
						Owner.m_UnionRankingRewardReceiveBadge.SetActive(Owner.EventUnionData.HasRankingReward);
						Owner.m_RewardListReceiveBadge.SetActive(Owner.EventUserData.GetUnionDisplayFlag());
						// CrestData is kept on the coroutine; when the lookup fails, the crest,
						// union name and union point labels keep whatever they held before.
						CrestData = MasterTable<UnionData>.Lookup(Owner.EventUnionData.GetUnionId().ToString());
						if (CrestData != null)
						{
							ImageHelper.SetAtlasSprite(Owner.m_CrestImg, UserSession.GetCrestSprite(Owner.m_CrestAtlas, Owner.EventUnionData.GetCrestId()), false);
							Owner.m_CrestImg.color = UserSession.GetCrestColor(Owner.EventUnionData.GetCrestColorId());
							Owner.m_UserUnionNameLbl.text = string.Format(TextLocalizer.GetText(TextKeys.UnionNameFormat, "last_evolution_card_id"), CrestData.ReadName());
							Owner.m_UserUnionPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.PointFormat, string.Empty), Owner.EventUnionData.GetUnionPoint());
						}
						// Only BEFORE and AFTER set the period type label; any other phase leaves
						// it unchanged.
						switch (Owner.EventUserData.GetTimingPhase())
						{
						case ProfileData.TimingPhase.BEFORE:
							Owner.m_PeriodTypeLbl.text = TextLocalizer.GetText(TextKeys.PeriodBefore, "first_rewards");
							break;
						case ProfileData.TimingPhase.AFTER:
							Owner.m_PeriodTypeLbl.text = TextLocalizer.GetText(TextKeys.PeriodNow, "targets");
							break;
						default:
							break;
						}
						Owner.m_UserRaningGetPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.PointFormat, string.Empty), Owner.EventUserData.GetPointText());
						Owner.m_UserRaningNextPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.PointFormat, string.Empty), Owner.EventUserData.GetWindowTextValue());
						// A nonzero present value clones a reward view under the reward parent and
						// yields on the item load. RewardHandler's callback fills that view, and
						// State 3 resumes at the ranking.
						if (Owner.EventUserData.GetPresentValue() != 0)
						{
							RewardHandler = new RewardClosure();
							RewardHandler.Coroutine = this;
							// The template is activated before cloning, so the reward view starts
							// active; with no present, the template is hidden below instead.
							Owner.m_RewardItemPrefab.gameObject.SetActive(true);
							RewardHandler.RewardView = UnityEngine.Object.Instantiate(Owner.m_RewardItemPrefab, Owner.m_RewardParentTra, true);
							CoroutineHandle = UserSession.LoadItemsByCount((BuildConfig.ItemCategory)Owner.EventUserData.GetApplicationLayer(), Owner.EventUserData.GetPresentAmount(), RewardHandler.InitRewardByFlagFive);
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
				else if (!TutorialManager.IsSeccondProgress(TutorialManager.ProgressStepInfo.UnionBattle))
				{
					if (tutorialCallback == null)
					{
						// The delegate is created once and cached in the field, so later runs
						// reuse the same instance.
						tutorialCallback = LockBackKeyFromFade;
					}
					TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.UnionBattle, tutorialCallback);
				}
			}
			if (showRanking)
			{
				// An empty ranking list shows the waiting text and builds no items. The user's own
				// rank is still shown below.
				if (Owner.EventUnionData.GetRankingUnions().Count == 0)
				{
					Owner.m_UnionRankingWaitingTextObj.SetActive(true);
				}
				else
				{
					Owner.m_UnionRankingWaitingTextObj.SetActive(false);
					if (Owner.m_UnionRankingItemRootTra.childCount != 0)
					{
						// Unity's Destroy is deferred to the end of the frame, so childCount does
						// not shrink inside this loop and every existing ranking item is removed
						// before the new pool is built.
						for (int j = 0; j < Owner.m_UnionRankingItemRootTra.childCount; j++)
						{
							UnityEngine.Object.Destroy(Owner.m_UnionRankingItemRootTra.GetChild(j).gameObject);
						}
					}
					// The pool size comes from the display list, while the loop indexes the union
					// and entry lists by the same k, so both must hold at least that many
					// elements. Items whose union is missing from the master table stay
					// uninitialized.
					ItemPool<UnionBattleRankingItem> rankingItems = new ItemPool<UnionBattleRankingItem>(Owner.m_UnionRankingItemPrefab, Owner.EventUnionData.GetRankingDisplayList().Count, Owner.m_UnionRankingItemRootTra, true);
					for (int k = 0; k < rankingItems.Count; k++)
					{
						UnionData unionData = MasterTable<UnionData>.Lookup(Owner.EventUnionData.GetRankingUnions()[k].GetUnionId().ToString());
						if (unionData != null)
						{
							rankingItems[k].Init(Owner.EventUnionData.GetRankingEntries()[k].GetRank(), unionData.ReadNameCode(), Owner.EventUnionData.GetRankingEntries()[k].Point);
						}
					}
				}
				Owner.m_UserRankingLbl.text = string.Format(TextLocalizer.GetText(TextKeys.UserRankFormat, "user_name"), Owner.EventUserData.Rank);
				// While the event runs, the battle button switches immediately: index 0 with
				// blinking when the user's battle state is set, index 1 otherwise. Before the
				// event starts, it uses the animated Switch to index 0.
				if (Owner.IsEventStart())
				{
					if (Owner.EventUserData.GetEventBattleState())
					{
						Owner.m_EventBattleBtnMultiSwitch.SwitchImmediate(0);
						Owner.m_ImgBlink.StartBlink();
					}
					else
					{
						Owner.m_EventBattleBtnMultiSwitch.SwitchImmediate(1);
					}
				}
				else
				{
					Owner.m_EventBattleBtnMultiSwitch.Switch(0);
				}
			}
			// Every path that neither yields nor hands off ends here: title BGM, common UI setup,
			// then a fade-in with a cached callback, returning false to stop the coroutine.
			SoundManager.PlayBgmByType(BuildConfig.SceneId.Title);
			Owner.CommonUIInitialize();
			if (fadeInCallback == null)
			{
				fadeInCallback = ShowScreenAfterLoad;
			}
			ScreenManager.FadeIn(fadeInCallback);
			return false;
		}

		/// <summary>
		/// Runs the same state machine as AdvanceForNonEvent, but reads edition kind instead of
		/// timing phase, loads the ending story scene on finish, and uses different button indices
		/// and callbacks. The flow through states 0 to 3 and the reasons for each early return
		/// match that method.
		/// </summary>
		public bool MoveNext75()
		{
			int state = State;
			State = -1;
			if (state < 0 || state > 3)
			{
				return false;
			}
			if (state == 0 && RawMenuData != null)
			{
				Owner.m_UnionBattleMenuData = new EventDataSet(RawMenuData);
				if (Owner.m_UnionBattleMenuData != null)
				{
					if (Owner.m_UnionBattleMenuData.StoryId != 0)
					{
						Owner.OPAndEDStoryPlay(Owner.m_UnionBattleMenuData.StoryId);
						return false;
					}
					if (Owner.IsForeverAndCheating() || Owner.IsThanksAndResentment())
					{
						if (Owner.m_UnionBattleMenuData.ScriptLines.Count != 0)
						{
							Owner.EventADVPlaying(Owner.m_UnionBattleMenuData.ScriptLines, Owner.m_UnionBattleMenuData.Status, Owner.EventInfoData.EventType, Owner.EventUserData.GetEditionKind());
							return false;
						}
					}
					if (Owner.IsForeverAndCheatingFinish())
					{
						ConfirmMenuArgs menuArgs = new ConfirmMenuArgs();
						menuArgs.Coroutine = this;
						menuArgs.SceneParams = new Dictionary<string, object>();
						menuArgs.SceneParams["story_name"] = Owner.EventInfoData.GetFinishStoryName();
						menuArgs.SceneParams["fade"] = 8;
						// Touch blocking is turned off here. The ending story scene loads directly
						// only when the screen is already faded out; otherwise the load runs from
						// the fade-out callback.
						ScreenManager.SetTouchBlock(false);
						if (ScreenManager.GetScreenState() == ScreenManager.ScreenState.FadedOut)
						{
							UnitySceneManager.LoadMenu(SceneId.EventEndingStory, menuArgs.SceneParams, false);
						}
						else
						{
							ScreenManager.FadeOut(menuArgs.LoadMenuCodeMinus43);
						}
						return false;
					}
					Owner.m_EventPeriodLbl.text = Owner.EventInfoData.GetPeriodText();
					Owner.m_ResourceKeyList = new List<ulong>();
					CoroutineHandle = Owner.StartCoroutine(SpriteLoader.LoadKeyVisual(Owner.EventInfoData.GetKeyVisualPath(), OnKeyVisualReady));
					if (!IsSynchronous)
					{
						State = 1;
					}
					return true;
				}
			}
			bool showRanking = state == 3;
			if (state == 1 && Owner.IsEventStart())
			{
				CoroutineHandle = Owner.StartCoroutine(SpriteLoader.LoadBanner(Owner.EventInfoData.BannerPath, OnBannerLoaded));
				if (!IsSynchronous)
				{
					State = 2;
				}
				return true;
			}
			if (state == 1 || state == 2)
			{
				Owner.ChangeUnionSelectedUI();
				if (Owner.IsUnionSelected())
				{
					Owner.EventPeriodTypeUIChange();
					if (Owner.IsJoinEvent())
					{
						Owner.m_UnionRankingRewardReceiveBadge.SetActive(Owner.EventUnionData.HasRankingReward);
						Owner.m_RewardListReceiveBadge.SetActive(Owner.EventUserData.GetUserRewardBadge());
						CrestData = MasterTable<UnionData>.Lookup(Owner.EventUnionData.UnionId.ToString());
						if (CrestData != null)
						{
							ImageHelper.SetAtlasSprite(Owner.m_CrestImg, UserSession.GetCrestSprite(Owner.m_CrestAtlas, Owner.EventUnionData.GetUnionId()), false);
							Owner.m_CrestImg.color = UserSession.GetCrestColor(Owner.EventUnionData.UnionId);
							Owner.m_UserUnionNameLbl.text = string.Format(TextLocalizer.GetText(TextKeys.UnionNameFormat, "イベント"), CrestData.ReadNameValue());
							Owner.m_UserUnionPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.PointFormat, string.Empty), Owner.EventUnionData.UnionPoint);
						}
						switch (Owner.EventUserData.GetEditionKind())
						{
						case ProfileData.TimingPhase.BEFORE:
							Owner.m_PeriodTypeLbl.text = TextLocalizer.GetText(TextKeys.PeriodBefore, "- コンティニュー");
							break;
						case ProfileData.TimingPhase.AFTER:
							Owner.m_PeriodTypeLbl.text = TextLocalizer.GetText(TextKeys.PeriodNow, " ");
							break;
						default:
							break;
						}
						Owner.m_UserRaningGetPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.PointFormat, string.Empty), Owner.EventUserData.GetPointLabel());
						Owner.m_UserRaningNextPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.PointFormat, string.Empty), Owner.EventUserData.GetWindowTextValue());
						if (Owner.EventUserData.PresentValue != 0)
						{
							RewardHandler = new RewardClosure();
							RewardHandler.Coroutine = this;
							// The template is deactivated before cloning, so Instantiate gives the
							// clone the template's inactive state.
							Owner.m_RewardItemPrefab.gameObject.SetActive(false);
							RewardHandler.RewardView = UnityEngine.Object.Instantiate(Owner.m_RewardItemPrefab, Owner.m_RewardParentTra, true);
							CoroutineHandle = UserSession.LoadItemsByCount((BuildConfig.ItemCategory)Owner.EventUserData.GetPresentTypeCode(), Owner.EventUserData.GetPresentValue(), RewardHandler.InitRewardByTypeTwo);
							if (!IsSynchronous)
							{
								State = 3;
							}
							return true;
						}
						// Without a present, the prefab stays hidden.
						Owner.m_RewardItemPrefab.gameObject.SetActive(false);
					}
					showRanking = true;
				}
				else if (!TutorialManager.IsSeccondProgress(TutorialManager.ProgressStepInfo.UnionBattle))
				{
					if (tutorialCallback == null)
					{
						tutorialCallback = LockBackKey;
					}
					TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.UnionBattle, tutorialCallback);
				}
			}
			if (showRanking)
			{
				// An empty ranking shows the waiting text and skips building items.
				if (Owner.EventUnionData.GetRankingUnions().Count == 0)
				{
					Owner.m_UnionRankingWaitingTextObj.SetActive(true);
				}
				else
				{
					Owner.m_UnionRankingWaitingTextObj.SetActive(false);
					if (Owner.m_UnionRankingItemRootTra.childCount != 0)
					{
						for (int j = 0; j < Owner.m_UnionRankingItemRootTra.childCount; j++)
						{
							UnityEngine.Object.Destroy(Owner.m_UnionRankingItemRootTra.GetChild(j).gameObject);
						}
					}
					ItemPool<UnionBattleRankingItem> rankingItems = new ItemPool<UnionBattleRankingItem>(Owner.m_UnionRankingItemPrefab, Owner.EventUnionData.GetRankingDisplayList().Count, Owner.m_UnionRankingItemRootTra, true);
					for (int k = 0; k < rankingItems.Count; k++)
					{
						UnionData unionData = MasterTable<UnionData>.Lookup(Owner.EventUnionData.GetRankingUnions()[k].GetUnionId().ToString());
						if (unionData != null)
						{
							rankingItems[k].Init(Owner.EventUnionData.GetRankingEntries()[k].GetRank(), unionData.ReadNameCode(), Owner.EventUnionData.GetRankingEntries()[k].Point);
						}
					}
				}
				Owner.m_UserRankingLbl.text = string.Format(TextLocalizer.GetText(TextKeys.UserRankFormat, "user_name"), Owner.EventUserData.Rank);
				if (Owner.IsEventStart())
				{
					// While the event runs, the button shows index 3 with blinking when
					// EventBattleFlag is set, otherwise index 0. Before the event starts, it uses
					// the animated Switch to index 1.
					if (Owner.EventUserData.EventBattleFlag)
					{
						Owner.m_EventBattleBtnMultiSwitch.SwitchImmediate(3);
						Owner.m_ImgBlink.StartBlink();
					}
					else
					{
						Owner.m_EventBattleBtnMultiSwitch.SwitchImmediate(0);
					}
				}
				else
				{
					Owner.m_EventBattleBtnMultiSwitch.Switch(1);
				}
			}
			SoundManager.PlayBgmByType(BuildConfig.SceneId.Title);
			Owner.CommonUIInitialize();
			if (fadeInCallback == null)
			{
				fadeInCallback = EnableScreenOverlay;
			}
			ScreenManager.FadeIn(fadeInCallback);
			return false;
		}

		/// <summary>
		/// Clears synchronous mode and sets State to -1, so the next step call returns false at
		/// once.
		/// </summary>
		public void Reset6()
		{
			IsSynchronous = false;
			State = -1;
		}

		/// <summary>
		/// Returns the handle of the last load started, which is the value the coroutine yields.
		/// </summary>
		private object get_Current()
		{
			return CoroutineHandle;
		}

		/// <summary>
		/// Sets State to -1 so the next step call ends the run. While IsSynchronous stays set,
		/// yielding steps also leave State at -1.
		/// </summary>
		public void Suspend()
		{
			IsSynchronous = true;
			State = -1;
		}

		/// <summary>
		/// Locks the back key; AdvanceForNonEvent caches it as the tutorial callback.
		/// </summary>
		private static void LockBackKeyFromFade()
		{
			InputManager.BackKeyEventLock(true);
		}

		/// <summary>
		/// Clears the same two fields as Reset6, with the same effect on the next step call.
		/// </summary>
		public void Dispose3()
		{
			IsSynchronous = false;
			State = -1;
		}

		/// <summary>
		/// Returns the same yielded handle as get_Current.
		/// </summary>
		private object get_CurrentObject()
		{
			return CoroutineHandle;
		}

		/// <summary>
		/// Returns the same yielded handle as get_Current.
		/// </summary>
		private object get_CurrentValue()
		{
			return CoroutineHandle;
		}

		/// <summary>
		/// Locks the back key; static, so it touches no coroutine state.
		/// </summary>
		private static void LockBackKeyFromCallback()
		{
			InputManager.BackKeyEventLock(true);
		}

		/// <summary>
		/// Leaves the coroutine finished: the next step call sees State -1 and returns false.
		/// </summary>
		public void ResetForRestart()
		{
			IsSynchronous = false;
			State = -1;
		}

		/// <summary>
		/// Clears the screen manager's transition flag; static, so it holds no coroutine state.
		/// </summary>
		private static void ClearTransitionFlag()
		{
			ScreenManager.IsTransitioning = false;
		}

		/// <summary>
		/// Does the same as ClearTransitionFlag.
		/// </summary>
		private static void ClearTransitionFlagOnFinish()
		{
			ScreenManager.IsTransitioning = false;
		}
	}
}
