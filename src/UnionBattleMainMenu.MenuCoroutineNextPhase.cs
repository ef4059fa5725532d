/*
 * Drives the union battle main menu's setup as a resumable state machine. Each call reads State,
 * clears it to -1, and then does one of three things: plays an opening story or event script,
 * leaves for another scene, or runs the next setup step. Steps that load a key visual, banner or
 * reward item keep the started work in CoroutineHandle, which the GetCurrent-style accessors
 * return. Unless IsSynchronous is set, they also store the State to resume at. The final step
 * fills the union, reward and ranking UI, plays music, runs common UI setup and fades in.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class UnionBattleMainMenu : BaseMenu
{
	private sealed partial class UnionBattleMenuCoroutine
	{
		/// <summary>
		/// One step of the setup sequence. It returns false right after starting a key visual,
		/// banner or reward load, and true at every other exit. Trace with IsSynchronous false and
		/// a started event: state 0 loads the key visual (State 1), state 1 loads the banner (State
		/// 2), and state 2 fills the union UI. If a present exists, state 2 starts the reward load
		/// (State 3), and state 3 builds the ranking and fades in.
		/// </summary>
		public bool MoveNext10()
		{
			int state = State;
			// Clearing State first means any path that stores no new state ends the sequence. A
			// later call then lands in the final else and returns true.
			State = -1;
			if (state == 0)
			{
				// With no raw data, state 0 skips every loading step and drops straight to the
				// music and fade-in tail below.
				if (RawMenuData != null)
				{
					Owner.m_UnionBattleMenuData = new EventDataSet(RawMenuData);
					// A nonzero StoryId takes precedence over the script, finish and normal setup
					// paths.
					if (0u != Owner.m_UnionBattleMenuData.StoryId)
					{
						Owner.OPAndEDStoryPlay(Owner.m_UnionBattleMenuData.StoryId);
						return true;
					}
					if (Owner.IsForeverAndCheating() || Owner.IsThanksAndResentment())
					{
						// An empty script list falls through to the finish check instead of
						// playing nothing.
						if (Owner.m_UnionBattleMenuData.ScriptLines.Count != 0)
						{
							Owner.EventADVPlaying(Owner.m_UnionBattleMenuData.ScriptLines, Owner.m_UnionBattleMenuData.Status, Owner.EventInfoData.GetEventType(), Owner.EventUserData.GetPhaseKind());
							return true;
						}
					}
					if (Owner.IsForeverAndCheatingFinish())
					{
						ConfirmMenuArgs menuArgs = new ConfirmMenuArgs();
						menuArgs.Coroutine = this;
						menuArgs.SceneParams = new Dictionary<string, object>
						{
							{
								"unionbattle_top_user_ranking_format",
								Owner.EventInfoData.GetEventIdValue()
							},
							{
								" MB",
								2
							}
						};
						ScreenManager.SetInputEnabled(false);
						// If the screen has already faded out, the result scene loads at once.
						// Otherwise the load is handed to a method on menuArgs, which carries this
						// coroutine and the scene parameters, as the fade-out callback.
						if (ScreenManager.GetScreenState() == ScreenManager.ScreenState.FadeOut)
						{
							UnitySceneManager.LoadMenu(SceneId.UnionBattleResult, menuArgs.SceneParams, false);
						}
						else
						{
							ScreenManager.StartFadeOut(menuArgs.LoadMenuCodeMinus24);
						}
						return true;
					}
					Owner.m_EventPeriodLbl.text = Owner.EventInfoData.GetPeriodText();
					Owner.m_ResourceKeyList = new List<ulong>();
					// OnKeyVisualReady records the resource key in the owner's list that is
					// created just above, so the list must exist before this load starts.
					CoroutineHandle = Owner.StartCoroutine(SpriteLoader.LoadKeyVisual(Owner.EventInfoData.GetKeyVisualPath(), OnKeyVisualReady));
					if (!IsSynchronous)
					{
						State = 1;
					}
					return false;
				}
			}
			else if (state >= 1 && state <= 3)
			{
				// In state 1, when the event has not started, the banner load is skipped and the
				// union UI is filled in this same call.
				if (state == 1 && Owner.IsEventStart())
				{
					CoroutineHandle = Owner.StartCoroutine(SpriteLoader.LoadBanner(Owner.EventInfoData.GetBannerPath(), OnBannerLoadedAnimated));
					if (!IsSynchronous)
					{
						State = 2;
					}
					return false;
				}
				// Starting at true lets a resume at state 3 skip the union UI block, which already
				// ran before the reward load, and go straight to the ranking list.
				bool unionSelected = true;
				if (state != 3)
				{
					Owner.ChangeUnionSelectedUI();
					unionSelected = Owner.IsUnionSelected();
					if (unionSelected)
					{
						Owner.EventPeriodTypeUIChange();
						if (Owner.IsJoinEvent())
						{
							Owner.m_UnionRankingRewardReceiveBadge.SetActive(Owner.EventUnionData.HasRankingReward);
							Owner.m_RewardListReceiveBadge.SetActive(Owner.EventUserData.UserRewardBadge);
							// The crest row is looked up by the union id's string form. If no row
							// is found, the crest image and the union name and point labels are
							// left unchanged.
							CrestData = MasterTable<UnionData>.Lookup(Owner.EventUnionData.GetUnionId().ToString());
							if (CrestData != null)
							{
								ImageHelper.SetAtlasSprite(Owner.m_CrestImg, UserSession.GetCrestSprite(Owner.m_CrestAtlas, Owner.EventUnionData.GetCrestId()), false);
								((Graphic)Owner.m_CrestImg).color = UserSession.GetCrestColor(Owner.EventUnionData.GetCrestId());
								Owner.m_UserUnionNameLbl.text = string.Format(TextLocalizer.GetText(TextKeys.UnionNameFormat, "ultra_wipe_start"), CrestData.ReadName());
								Owner.m_UserUnionPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.PointFormat, string.Empty), Owner.EventUnionData.Point);
							}
							// Timing phases other than BEFORE and AFTER leave the period label as
							// it was.
							switch (Owner.EventUserData.GetTimingPhase())
							{
							case ProfileData.TimingPhase.BEFORE:
								Owner.m_PeriodTypeLbl.text = TextLocalizer.GetText(TextKeys.PeriodTypeCard, "editing_card_List");
								break;
							case ProfileData.TimingPhase.AFTER:
								Owner.m_PeriodTypeLbl.text = TextLocalizer.GetText(TextKeys.PeriodTypeGold, "MainMenu_iphone5_tuujou");
								break;
							}
							Owner.m_UserRaningGetPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.PointFormat, string.Empty), Owner.EventUserData.GetPointText());
							Owner.m_UserRaningNextPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.PointFormat, string.Empty), Owner.EventUserData.GetNextRewardText());
							if (Owner.EventUserData.PresentValue != 0)
							{
								RewardHandler = new RewardClosure();
								RewardHandler.Coroutine = this;
								// The prefab is deactivated before cloning, so the new reward view
								// starts inactive.
								Owner.m_RewardItemPrefab.gameObject.SetActive(false);
								RewardHandler.RewardView = UnityEngine.Object.Instantiate(Owner.m_RewardItemPrefab, Owner.m_RewardParentTra, false);
								// The loaded items go to RewardHandler.InitRewardByStarTwo. State
								// 3 makes the next call skip to the ranking list.
								CoroutineHandle = UserSession.LoadItemsByCount((BuildConfig.ItemCategory)Owner.EventUserData.GetPresentTypeValue(), Owner.EventUserData.GetPresentAmount(), RewardHandler.InitRewardByStarTwo);
								if (!IsSynchronous)
								{
									State = 3;
								}
								return false;
							}
							Owner.m_RewardItemPrefab.gameObject.SetActive(false);
						}
					}
				}
				if (unionSelected)
				{
					// An empty ranking list shows the waiting text and builds no rows.
					if (Owner.EventUnionData.GetRankingList().Count == 0)
					{
						Owner.m_UnionRankingWaitingTextObj.SetActive(true);
					}
					else
					{
						Owner.m_UnionRankingWaitingTextObj.SetActive(false);
						if (Owner.m_UnionRankingItemRootTra.childCount != 0)
						{
							// Unity defers Destroy to the end of the frame, so childCount stays
							// the same during this loop and every old row gets queued for removal.
							for (int i = 0; i < Owner.m_UnionRankingItemRootTra.childCount; i++)
							{
								UnityEngine.Object.Destroy(Owner.m_UnionRankingItemRootTra.GetChild(i).gameObject);
							}
						}
						// The pool is sized from the entry count, so three entries give three
						// rows, and row j gets the rank, name and points at index j.
						ItemPool<UnionBattleRankingItem> rankingItems = new ItemPool<UnionBattleRankingItem>(Owner.m_UnionRankingItemPrefab, Owner.EventUnionData.GetRankingEntries().Count, Owner.m_UnionRankingItemRootTra, true);
						for (int j = 0; j < rankingItems.Count; j++)
						{
							UnionData unionData = MasterTable<UnionData>.Lookup(Owner.EventUnionData.GetRankingList()[j].GetUnionId().ToString());
							// A row whose union has no master-table entry is left uninitialized.
							if (unionData != null)
							{
								rankingItems[j].Init(Owner.EventUnionData.GetRankingInfo()[j].GetRank(), unionData.ReadName(), Owner.EventUnionData.GetRankingInfo()[j].GetPoint());
							}
						}
					}
					Owner.m_UserRankingLbl.text = string.Format(TextLocalizer.GetText(TextKeys.UserRankingFormat, "mst_card_id"), Owner.EventUserData.GetRankLabel());
					if (Owner.IsEventStart())
					{
						if (Owner.EventUserData.HasEventBattle())
						{
							Owner.m_EventBattleBtnMultiSwitch.SwitchIndex(8);
							Owner.m_ImgBlink.StartBlink();
						}
						else
						{
							Owner.m_EventBattleBtnMultiSwitch.SwitchIndex(0);
						}
					}
					else
					{
						Owner.m_EventBattleBtnMultiSwitch.Switch(0);
					}
				}
				else if (!TutorialManager.IsSeccondProgress(TutorialManager.ProgressStepInfo.UnionBattle))
				{
					// The tutorial callback is created once and cached in the field, so repeated
					// runs reuse the same delegate.
					if (tutorialCallback == null)
					{
						tutorialCallback = LockBackKey2;
					}
					TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.UnionBattle, tutorialCallback);
				}
			}
			else
			{
				return true;
			}
			// Reached by state 0 with no raw data and by every state 1–3 call that does not start
			// another load.
			SoundManager.PlayBgmByType(BuildConfig.SceneId.Eventnotice);
			Owner.CommonUIInitialize();
			if (fadeInCallback == null)
			{
				fadeInCallback = ShowScreenOverlay;
			}
			ScreenManager.StartFadeIn(fadeInCallback);
			return true;
		}

		/// <summary>
		/// Same as OnKeyVisualReady, except it passes false instead of true to SetAtlasSprite.
		/// </summary>
		internal void OnKeyVisualLoaded2(ulong resourceKey, ResourceHandle handle, Sprite sprite)
		{
			ImageHelper.SetAtlasSprite(Owner.m_KeyVisualImg, sprite, false);
			Owner.m_ResourceKeyList.Add(resourceKey);
		}

		/// <summary>
		/// Returns whatever the most recent loading step stored. It is null until the first load
		/// starts.
		/// </summary>
		private object GetCurrent2()
		{
			return CoroutineHandle;
		}

		private object GetCurrentObject()
		{
			return CoroutineHandle;
		}

		private static void ShowOverlay()
		{
			ScreenManager.SetOverlayVisible(true);
		}

		/// <summary>
		/// Runs the same state sequence as MoveNext10 but returns true at every exit, including
		/// after starting a load. It also uses alternate data getters and sends the finish case to
		/// the Evolution scene. Its reward view, button state, music and fade-in callback differ
		/// too.
		/// </summary>
		public bool AdvanceNextPhase()
		{
			int state = State;
			State = -1;
			if (state == 0)
			{
				if (RawMenuData != null)
				{
					Owner.m_UnionBattleMenuData = new EventDataSet(RawMenuData);
					if (0u != Owner.m_UnionBattleMenuData.StoryId)
					{
						Owner.OPAndEDStoryPlay(Owner.m_UnionBattleMenuData.StoryId);
						return true;
					}
					if (Owner.IsForeverAndCheating() || Owner.IsThanksAndResentment())
					{
						if (Owner.m_UnionBattleMenuData.ScriptLines.Count != 0)
						{
							Owner.EventADVPlaying(Owner.m_UnionBattleMenuData.ScriptLines, Owner.m_UnionBattleMenuData.Status, Owner.EventInfoData.GetEventId(), Owner.EventUserData.GetEditionKind());
							return true;
						}
					}
					if (Owner.IsForeverAndCheatingFinish())
					{
						ConfirmMenuArgs menuArgs = new ConfirmMenuArgs();
						menuArgs.Coroutine = this;
						menuArgs.SceneParams = new Dictionary<string, object>
						{
							{
								"last_evolution_card_id",
								Owner.EventInfoData.GetEventId()
							},
							{
								"event/",
								1
							}
						};
						ScreenManager.SetMenuScreenVisible(false);
						// The scene loads immediately only when the screen state is FadeIn. Any
						// other state fades out first and loads through the menuArgs callback.
						if (ScreenManager.CurrentScreenState == ScreenManager.ScreenState.FadeIn)
						{
							UnitySceneManager.LoadMenu(SceneId.Evolution, menuArgs.SceneParams, false);
						}
						else
						{
							ScreenManager.StartFadeOut(menuArgs.LoadMenuCodeMinus113);
						}
						return true;
					}
					Owner.m_EventPeriodLbl.text = Owner.EventInfoData.PeriodText;
					Owner.m_ResourceKeyList = new List<ulong>();
					CoroutineHandle = Owner.StartCoroutine(SpriteLoader.LoadKeyVisual(Owner.EventInfoData.GetKeyVisualPath(), ApplyKeyVisualStaticAlt));
					// Setting State to 1 here makes the next call resume at the banner step.
					if (!IsSynchronous)
					{
						State = 1;
					}
					return true;
				}
			}
			else if (state >= 1 && state <= 3)
			{
				if (state == 1 && Owner.IsEventStart())
				{
					// The banner path and callback differ from MoveNext10. The state progression
					// is the same.
					CoroutineHandle = Owner.StartCoroutine(SpriteLoader.LoadBanner(Owner.EventInfoData.GetBannerPathAlt(), OnBannerLoadedAnimatedRetry));
					if (!IsSynchronous)
					{
						State = 2;
					}
					return true;
				}
				bool unionSelected = true;
				if (state != 3)
				{
					Owner.ChangeUnionSelectedUI();
					unionSelected = Owner.IsUnionSelected();
					if (unionSelected)
					{
						Owner.EventPeriodTypeUIChange();
						if (Owner.IsJoinEvent())
						{
							Owner.m_UnionRankingRewardReceiveBadge.SetActive(Owner.EventUnionData.HasRankingReward);
							Owner.m_RewardListReceiveBadge.SetActive(Owner.EventUserData.GetUnionRewardFlag());
							// Unlike MoveNext10, this looks the union row up by the crest id's
							// string form.
							CrestData = MasterTable<UnionData>.Lookup(Owner.EventUnionData.GetCrestId().ToString());
							if (CrestData != null)
							{
								ImageHelper.SetAtlasSprite(Owner.m_CrestImg, UserSession.GetCrestSprite(Owner.m_CrestAtlas, Owner.EventUnionData.CrestId), false);
								((Graphic)Owner.m_CrestImg).color = UserSession.GetCrestColor(Owner.EventUnionData.CrestId);
								Owner.m_UserUnionNameLbl.text = string.Format(TextLocalizer.GetText(TextKeys.UnionNameFormat, "scriptName"), CrestData.ReadNameLabel());
								Owner.m_UserUnionPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.PointFormat, string.Empty), Owner.EventUnionData.GetPoint());
							}
							switch (Owner.EventUserData.EditionType)
							{
							case ProfileData.TimingPhase.BEFORE:
								Owner.m_PeriodTypeLbl.text = TextLocalizer.GetText(TextKeys.PeriodTypeCard, "card_name");
								break;
							case ProfileData.TimingPhase.AFTER:
								Owner.m_PeriodTypeLbl.text = TextLocalizer.GetText(TextKeys.PeriodTypeGold, "gachaListParam");
								break;
							}
							Owner.m_UserRaningGetPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.PointFormat, string.Empty), Owner.EventUserData.GetPointText());
							Owner.m_UserRaningNextPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.PointFormat, string.Empty), Owner.EventUserData.GetWindowTextValue());
							if (Owner.EventUserData.PresentValue != 0)
							{
								RewardHandler = new RewardClosure();
								RewardHandler.Coroutine = this;
								// Activating the prefab before cloning makes the new reward view
								// start active. When there is no present, the prefab is hidden
								// below instead.
								Owner.m_RewardItemPrefab.gameObject.SetActive(true);
								RewardHandler.RewardView = UnityEngine.Object.Instantiate(Owner.m_RewardItemPrefab, Owner.m_RewardParentTra, false);
								// State 3 makes the next call resume directly at the ranking list,
								// skipping the union UI block.
								CoroutineHandle = UserSession.LoadItemsByCategory((BuildConfig.ItemCategory)Owner.EventUserData.GetPresentKind(), Owner.EventUserData.GetPresentAmount(), RewardHandler.InitRewardByKind);
								if (!IsSynchronous)
								{
									State = 3;
								}
								return true;
							}
							Owner.m_RewardItemPrefab.gameObject.SetActive(false);
						}
					}
				}
				if (unionSelected)
				{
					if (Owner.EventUnionData.GetRankingEntries().Count == 0)
					{
						Owner.m_UnionRankingWaitingTextObj.SetActive(true);
					}
					else
					{
						Owner.m_UnionRankingWaitingTextObj.SetActive(false);
						if (Owner.m_UnionRankingItemRootTra.childCount != 0)
						{
							// Relies on Destroy being deferred, as in MoveNext10, so the loop
							// bound holds steady while rows are queued.
							for (int i = 0; i < Owner.m_UnionRankingItemRootTra.childCount; i++)
							{
								UnityEngine.Object.Destroy(Owner.m_UnionRankingItemRootTra.GetChild(i).gameObject);
							}
						}
						// The row count comes from GetRankingList, while the name, rank and point
						// of each row come from three other ranking getters at the same index.
						ItemPool<UnionBattleRankingItem> rankingItems = new ItemPool<UnionBattleRankingItem>(Owner.m_UnionRankingItemPrefab, Owner.EventUnionData.GetRankingList().Count, Owner.m_UnionRankingItemRootTra, true);
						// The loop starts at index 0, so every row in the pool is set up.
						for (int j = 0; j < rankingItems.Count; j++)
						{
							UnionData unionData = MasterTable<UnionData>.Lookup(Owner.EventUnionData.GetRankingUnions()[j].Id.ToString());
							if (unionData != null)
							{
								rankingItems[j].Init(Owner.EventUnionData.GetRankingRows()[j].GetRankValue(), unionData.ReadNameValue(), Owner.EventUnionData.GetRankingEntries()[j].Point);
							}
						}
					}
					Owner.m_UserRankingLbl.text = string.Format(TextLocalizer.GetText(TextKeys.UserRankingFormat, "userDeckDataList"), Owner.EventUserData.GetRank());
					if (Owner.IsEventStart())
					{
						if (Owner.EventUserData.GetEventBattleState())
						{
							// A pending event battle also starts the looping blink. Without one,
							// the switch gets index 1 whether or not the event has started.
							Owner.m_EventBattleBtnMultiSwitch.Switch(8);
							Owner.m_ImgBlink.StartBlinkLoop();
						}
						else
						{
							Owner.m_EventBattleBtnMultiSwitch.SwitchIndex(1);
						}
					}
					else
					{
						Owner.m_EventBattleBtnMultiSwitch.SwitchIndex(1);
					}
				}
				else if (!TutorialManager.IsStepCompleted(TutorialManager.ProgressStepInfo.UnionBattle))
				{
					// Caches LockBackKey once, so later tutorial runs pass the same delegate.
					if (tutorialCallback == null)
					{
						tutorialCallback = LockBackKey;
					}
					TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.UnionBattle, tutorialCallback);
				}
			}
			else
			{
				return true;
			}
			// Unlike MoveNext10, this tail plays the main menu music and fades in with
			// HideMenuScreen as the completion callback.
			SoundManager.PlayBGM(BuildConfig.SceneId.MainMenu);
			Owner.CommonUIInitialize();
			if (fadeInCallback == null)
			{
				fadeInCallback = HideMenuScreen;
			}
			ScreenManager.BeginFadeIn(fadeInCallback);
			return true;
		}

		private object GetCurrentValue2()
		{
			return CoroutineHandle;
		}

		private static void HideMenuScreen()
		{
			ScreenManager.SetMenuScreenVisible(false);
		}

		private static void UnlockScreen()
		{
			ScreenManager.SetScreenLocked(false);
		}

		private static void HideOverlay()
		{
			ScreenManager.SetOverlayVisible(false);
		}

		/// <summary>
		/// IsSynchronous stops any later loading step from storing a next state. State -1 makes the
		/// next step call return true without doing anything.
		/// </summary>
		public void Dispose2()
		{
			IsSynchronous = true;
			State = -1;
		}

		/// <summary>
		/// Passes true to SetAtlasSprite and records the key so the owner's list tracks this
		/// resource.
		/// </summary>
		internal void OnKeyVisualReady(ulong resourceKey, ResourceHandle handle, Sprite sprite)
		{
			ImageHelper.SetAtlasSprite(Owner.m_KeyVisualImg, sprite, true);
			Owner.m_ResourceKeyList.Add(resourceKey);
		}

		/// <summary>
		/// Always throws; this sequence cannot be restarted.
		/// </summary>
		public void Reset5()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Used only by name from outside these two step methods. It records the banner's resource
		/// key alongside the key visual's.
		/// </summary>
		internal void OnBannerLoaded(ulong resourceKey, ResourceHandle handle, Sprite sprite)
		{
			ImageHelper.SetAtlasSprite(Owner.m_BannerImg, sprite, true);
			Owner.m_ResourceKeyList.Add(resourceKey);
		}

		private object GetCurrentItem()
		{
			return CoroutineHandle;
		}

		/// <summary>
		/// Same effect as Dispose2: later step calls end at once and store no new state.
		/// </summary>
		public void CancelRun()
		{
			IsSynchronous = true;
			State = -1;
		}
	}
}
