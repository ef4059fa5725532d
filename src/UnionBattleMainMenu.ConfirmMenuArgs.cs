/*
 * Sets up the union battle main menu with a hand-written IEnumerator whose MoveNext runs through
 * numbered states and exposes each pending asset load through Current. State 0 builds the event
 * data. It then either hands off to a story, an ADV script or a scene change to the union select
 * menu, or it starts loading the key visual. States 1 to 3 load the banner and fill the union,
 * reward and ranking UI, and may yield once more while reward items load. Paths that do not leave
 * early end by playing BGM, initializing the common UI and fading in.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class UnionBattleMainMenu : BaseMenu
{
	private sealed partial class UnionBattleMenuCoroutine : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal UnionBattleMainMenu Owner;
		internal object RawMenuData;
		/// <summary>
		/// Step for the next MoveNext call. It is cleared to -1 on entry and set again only before
		/// a yield, so an unlisted value ends the enumeration.
		/// </summary>
		internal int State;
		/// <summary>
		/// When true, State stays at -1 after a yield, so the next MoveNext falls to default and
		/// returns false.
		/// </summary>
		internal bool IsSynchronous;
		/// <summary>
		/// Returned by both Current properties: the last Coroutine started, or the value returned
		/// by LoadItemsByCount.
		/// </summary>
		private object CoroutineHandle;
		/// <summary>
		/// Master row for the player's union, found by its id as a string. A null result skips the
		/// crest and the union labels.
		/// </summary>
		private UnionData CrestData;
		private RewardClosure RewardHandler;
		/// <summary>
		/// Created on first use and then shared by every instance, so the tutorial callback is
		/// allocated once.
		/// </summary>
		private static Action tutorialCallback;

		private sealed partial class RewardClosure
		{
			internal UnionBattleMenuCoroutine Coroutine;
			/// <summary>
			/// Copy of m_RewardItemPrefab placed under m_RewardParentTra for the present reward.
			/// </summary>
			internal RewardItem RewardView;
			private static Action<uint, uint> RewardCallback;
			/// <summary>
			/// These four forward their arguments unchanged to InitRewardByRankThree, so any of
			/// them can serve as the load callback.
			/// </summary>
			internal void ApplyRewardIcon(string name, ulong resourceKey, Sprite icon) => InitRewardByRankThree(name, resourceKey, icon);
			internal void InitRewardByKind(string name, ulong resourceKey, Sprite icon) => InitRewardByRankThree(name, resourceKey, icon);
			internal void OnRewardSpriteLoaded(string name, ulong resourceKey, Sprite icon) => InitRewardByRankThree(name, resourceKey, icon);
			internal void OnRewardSpriteReady(string name, ulong resourceKey, Sprite icon) => InitRewardByRankThree(name, resourceKey, icon);
		}

		/// <summary>Scene arguments of a deferred menu change: each Load* runs as the fade-out callback and loads the scene its caller's direct branch loads.</summary>
		internal sealed class ConfirmMenuArgs
		{
			internal UnionBattleMenuCoroutine Coroutine;
			/// <summary>
			/// Built per transition. The finish branch stores mst_event_id and event_type 3.
			/// </summary>
			internal Dictionary<string, object> SceneParams;
			internal void LoadUnionSelectMenu() { UnitySceneManager.LoadMenu(SceneId.MenuUnionSelect, SceneParams, true); }
			internal void LoadEventAnnounceMenu() { UnitySceneManager.LoadMenu(SceneId.UnionBattleEnding, SceneParams, true); }
			internal void LoadMenuCodeMinus24() { UnitySceneManager.LoadMenu(SceneId.UnionBattleResult, SceneParams, false); }
			internal void LoadMenuCodeMinus43() { UnitySceneManager.LoadMenu(SceneId.EventEndingStory, SceneParams, false); }
			internal void LoadMenuCodeMinus50() { UnitySceneManager.LoadMenu(SceneId.EventFinish, SceneParams, true); }
			internal void LoadMenuCodeMinus53() { UnitySceneManager.LoadMenu(SceneId.EventEpilogue, SceneParams, true); }
			internal void LoadMenuCodeMinus113() { UnitySceneManager.LoadMenu(SceneId.Evolution, SceneParams, false); }
			internal void LoadMenuCodeMinus114() { UnitySceneManager.LoadMenu(SceneId.EventFinishMenu, SceneParams, true); }
			internal void LoadMenuCodeMinus128() { UnitySceneManager.LoadMenu(SceneId.UnionBattleMainMenu, SceneParams, false); }
		}

		/// <summary>
		/// Cached like tutorialCallback, so every fade-in after the first reuses one delegate.
		/// </summary>
		private static Action fadeInCallback;

		/// <summary>
		/// Load callbacks with the key visual or banner signature. Each forwards to the matching
		/// handler below.
		/// </summary>
		internal void ApplyKeyVisualStaticAlt(ulong resourceKey, ResourceHandle handle, Sprite sprite) => OnKeyVisualLoaded4(resourceKey, handle, sprite);
		internal void OnBannerLoadedAnimated(ulong resourceKey, ResourceHandle handle, Sprite sprite) => OnBannerLoaded3(resourceKey, handle, sprite);
		internal void OnBannerLoadedAnimatedRetry(ulong resourceKey, ResourceHandle handle, Sprite sprite) => OnBannerLoaded3(resourceKey, handle, sprite);
		internal void OnBannerLoadedInstant(ulong resourceKey, ResourceHandle handle, Sprite sprite) => OnBannerLoaded3(resourceKey, handle, sprite);
		private static void LockBackKey3() => InputManager.BackKeyEventLock(true);

		/// <summary>
		/// Lets the runner that drives this enumerator wait on the load started by the current
		/// step.
		/// </summary>
		object IEnumerator.Current => CoroutineHandle;

		object IEnumerator<object>.Current => CoroutineHandle;

		public void Reset() => Reset6();

		/// <summary>
		/// The key is added to m_ResourceKeyList, which state 0 creates before any load starts, so
		/// that list must exist before this runs.
		/// </summary>
		internal void OnBannerLoaded3(ulong resourceKey, ResourceHandle handle, Sprite sprite)
		{
			ImageHelper.SetAtlasSprite(Owner.m_BannerImg, sprite, false);
			Owner.m_ResourceKeyList.Add(resourceKey);
		}

		public bool MoveNext()
		{
			int state = State;
			// Cleared first, so an exception or a yield with IsSynchronous set leaves the machine
			// finished.
			State = -1;
			switch (state)
			{
			case 0:
				// Null data breaks straight to the BGM and fade-in tail, with no UI filled.
				if (RawMenuData != null)
				{
					Owner.m_UnionBattleMenuData = new EventDataSet(RawMenuData);
					if (Owner.m_UnionBattleMenuData != null)
					{
						// A story id takes priority over every other branch and ends the
						// enumeration without a fade-in here.
						if (Owner.m_UnionBattleMenuData.StoryId != 0)
						{
							Owner.OPAndEDStoryPlay(Owner.m_UnionBattleMenuData.StoryId);
							return false;
						}
						else if ((Owner.IsForeverAndCheating() || Owner.IsThanksAndResentment()) && Owner.m_UnionBattleMenuData.ScriptLines.Count != 0)
						{
							// Plays only for the two event kinds checked above, and only when
							// script lines exist.
							Owner.EventADVPlaying(Owner.m_UnionBattleMenuData.ScriptLines, Owner.m_UnionBattleMenuData.Status, Owner.EventInfoData.EventId, Owner.EventUserData.EditionType);
							return false;
						}
						else if (Owner.IsForeverAndCheatingFinish())
						{
							// Holds the params so the fade-out callback can load the same scene
							// later.
							ConfirmMenuArgs confirmArgs;
							(confirmArgs = new ConfirmMenuArgs()).Coroutine = this;
							confirmArgs.SceneParams = new Dictionary<string, object>();
							confirmArgs.SceneParams["mst_event_id"] = Owner.EventInfoData.EventId;
							confirmArgs.SceneParams["event_type"] = 3;
							// Set before either load path so the transition counts as underway at
							// once.
							ScreenManager.IsTransitioning = true;
							// When the screen is already faded out, the scene loads now. Otherwise
							// the load waits for the fade-out to finish.
							if (ScreenManager.CurrentState == ScreenManager.ScreenState.FinishFadeOut)
							{
								UnitySceneManager.LoadMenu(SceneId.MenuUnionSelect, confirmArgs.SceneParams, true);
							}
							else
							{
								ScreenManager.FadeOut(confirmArgs.LoadUnionSelectMenu);
							}
							return false;
						}
						else
						{
							Owner.m_EventPeriodLbl.text = Owner.EventInfoData.PeriodText;
							// Created fresh before the first load, because the sprite callbacks
							// add their resource keys to it.
							Owner.m_ResourceKeyList = new List<ulong>();
							CoroutineHandle = Owner.StartCoroutine(SpriteLoader.LoadKeyVisual(Owner.EventInfoData.KeyVisualName, ApplyKeyVisualStaticAlt));
							if (!IsSynchronous)
							{
								State = 1;
							}
							return true;
						}
					}
				}
				break;
			case 1:
			case 2:
			case 3:
				// Only a first entry into state 1 while the event is running loads the banner. A
				// later entry, or an event that has not started, goes on to the UI setup.
				if (state == 1 && Owner.IsEventStart())
				{
					CoroutineHandle = Owner.StartCoroutine(SpriteLoader.LoadBanner(Owner.EventInfoData.BannerName, OnBannerLoadedWithoutFade));
					if (!IsSynchronous)
					{
						State = 2;
					}
					return true;
				}
				// State 3 means the reward load has already run, so the union and reward UI is not
				// built a second time.
				if (state != 3)
				{
					Owner.ChangeUnionSelectedUI();
					if (!Owner.IsUnionSelected())
					{
						// Runs the tutorial only if its step is not yet done, then jumps to the
						// common tail without building the ranking.
						if (!TutorialManager.IsSeccondProgress(TutorialManager.ProgressStepInfo.UnionBattle))
						{
							TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.UnionBattle, (tutorialCallback == null) ? (tutorialCallback = UnlockBackKey) : tutorialCallback);
						}
						break;
					}
					Owner.EventPeriodTypeUIChange();
					// Badges, crest, points and rewards are filled only for a player who has
					// joined the event.
					if (Owner.IsJoinEvent())
					{
						Owner.m_UnionRankingRewardReceiveBadge.SetActive(Owner.EventUnionData.UnionRewardBadge);
						Owner.m_RewardListReceiveBadge.SetActive(Owner.EventUserData.UserRewardBadge);
						CrestData = MasterTable<UnionData>.Lookup(Owner.EventUnionData.GetUnionId().ToString());
						if (CrestData != null)
						{
							ImageHelper.SetAtlasSprite(Owner.m_CrestImg, UserSession.GetCrestSprite(Owner.m_CrestAtlas, Owner.EventUnionData.GetUnionId()), true);
							Owner.m_CrestImg.color = UserSession.GetCrestColor(Owner.EventUnionData.GetUnionId());
							Owner.m_UserUnionNameLbl.text = string.Format(TextLocalizer.GetText(TextKeys.UnionContribution, "{0}個人貢献度："), CrestData.Name);
							Owner.m_UserUnionPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.PointFormat), Owner.EventUnionData.UnionPoint);
						}
						// Phases other than BEFORE and AFTER leave the period label unchanged.
						switch (Owner.EventUserData.EditionType)
						{
						case ProfileData.TimingPhase.BEFORE:
							Owner.m_PeriodTypeLbl.text = TextLocalizer.GetText(TextKeys.PeriodFirstHalf, "（前半）");
							break;
						case ProfileData.TimingPhase.AFTER:
							Owner.m_PeriodTypeLbl.text = TextLocalizer.GetText(TextKeys.PeriodSecondHalf, "（後半）");
							break;
						}
						Owner.m_UserRaningGetPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.PointFormat), Owner.EventUserData.Point);
						Owner.m_UserRaningNextPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.PointFormat), Owner.EventUserData.NextRewardPoint);
						// A zero present value hides the reward item template and skips the extra
						// yield.
						if (Owner.EventUserData.PresentValue != 0)
						{
							(RewardHandler = new RewardClosure()).Coroutine = this;
							Owner.m_RewardItemPrefab.gameObject.SetActive(value: true);
							RewardHandler.RewardView = UnityEngine.Object.Instantiate(Owner.m_RewardItemPrefab, Owner.m_RewardParentTra);
							// This object is yielded, and State 3 resumes at the ranking section.
							CoroutineHandle = UserSession.LoadItemsByCount((BuildConfig.ItemCategory)Owner.EventUserData.PresentType, Owner.EventUserData.PresentValue, RewardHandler.InitRewardByRankThree);
							if (!IsSynchronous)
							{
								State = 3;
							}
							return true;
						}
						Owner.m_RewardItemPrefab.gameObject.SetActive(value: false);
					}
				}
				// An empty ranking shows only the waiting text and builds no rows.
				if (Owner.EventUnionData.Ranking.Count == 0)
				{
					Owner.m_UnionRankingWaitingTextObj.SetActive(value: true);
				}
				else
				{
					Owner.m_UnionRankingWaitingTextObj.SetActive(value: false);
					if (Owner.m_UnionRankingItemRootTra.childCount != 0)
					{
						// Object.Destroy is deferred to the end of the frame, so childCount stays
						// the same during the loop and each index reaches a different child.
						for (int i = 0; i < Owner.m_UnionRankingItemRootTra.childCount; i++)
						{
							UnityEngine.Object.Destroy(Owner.m_UnionRankingItemRootTra.GetChild(i).gameObject);
						}
					}
					// Pool sized to the ranking count. Rows whose union id has no master entry
					// stay uninitialised.
					ItemPool<UnionBattleRankingItem> rankingItems = new ItemPool<UnionBattleRankingItem>(Owner.m_UnionRankingItemPrefab, Owner.EventUnionData.Ranking.Count, Owner.m_UnionRankingItemRootTra, false);
					for (int j = 0; j < rankingItems.Count; j++)
					{
						UnionData unionData = MasterTable<UnionData>.Lookup(Owner.EventUnionData.Ranking[j].UnionId.ToString());
						if (unionData != null)
						{
							rankingItems[j].Init(Owner.EventUnionData.Ranking[j].Rank, unionData.Name, Owner.EventUnionData.Ranking[j].Point);
						}
					}
				}
				// With the fallback template, rank 5 gives "5<size=36>位</size>".
				Owner.m_UserRankingLbl.text = string.Format(TextLocalizer.GetText(TextKeys.RankFormat, "{0}<size=36>位</size>"), Owner.EventUserData.Rank);
				// Button case 2 means a battle is flagged and also resumes the blink, 1 means the
				// event is running without the flag, and 0 means the event has not started.
				if (Owner.IsEventStart())
				{
					if (Owner.EventUserData.EventBattleFlag)
					{
						Owner.m_EventBattleBtnMultiSwitch.Switch(2);
						Owner.m_ImgBlink.Resume();
					}
					else
					{
						Owner.m_EventBattleBtnMultiSwitch.Switch(1);
					}
				}
				else
				{
					Owner.m_EventBattleBtnMultiSwitch.Switch(0);
				}
				break;
			default:
				return false;
			}
			// Common tail reached by every break: after a null load, after the tutorial check and
			// after the ranking build.
			SoundManager.PlayBGM(BuildConfig.SceneId.MainMenu);
			Owner.CommonUIInitialize();
			ScreenManager.FadeIn((fadeInCallback == null) ? (fadeInCallback = new Action(ClearTransitionFlag)) : fadeInCallback);
			return false;
		}

		/// <summary>
		/// Both lock the back key and take no instance state, so either can serve as a static
		/// callback.
		/// </summary>
		private static void LockBackKeyOnIdle()
		{
			InputManager.BackKeyEventLock(true);
		}

		private static void LockBackKeyOnEnter()
		{
			InputManager.BackKeyEventLock(true);
		}

		/// <summary>
		/// The key is recorded in m_ResourceKeyList just like the banner's.
		/// </summary>
		internal void OnKeyVisualLoaded4(ulong resourceKey, ResourceHandle handle, Sprite sprite)
		{
			ImageHelper.SetAtlasSprite(Owner.m_KeyVisualImg, sprite, false);
			Owner.m_ResourceKeyList.Add(resourceKey);
		}

		/// <summary>
		/// Marks a screen transition as underway.
		/// </summary>
		private static void MarkScreenFinished()
		{
			ScreenManager.IsTransitioning = true;
		}
	}
}
