/*
 * Drives the union battle main menu's setup as a resumable step machine: each call to MoveNext4
 * runs from the saved State until it either starts an asynchronous load and yields, or reaches the
 * end. The data built from RawMenuData first decides whether the menu hands off to a story, an ADV
 * script or a reload; otherwise it loads the key visual and banner, fills union, point and ranking
 * UI, and finally plays music and fades in. The sprite callbacks put loaded sprites on the owner's
 * images and record each resource key in the owner's m_ResourceKeyList. The remaining small
 * members return the shared CoroutineHandle or toggle screen and back-key state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class UnionBattleMainMenu : BaseMenu
{
	private sealed partial class UnionBattleMenuCoroutine
	{
		/// <summary>
		/// Steps run in order 0→1→2→3→4 and later steps are reached by falling through. For
		/// example, with an event started, a joined union and a nonzero present, successive calls
		/// stop after steps 0, 1 and 2, and the fourth call runs steps 3 and 4 and returns false.
		/// </summary>
		public bool MoveNext4()
		{
			int step = State;
			// State is cleared before any work, so a call that returns without setting a new State
			// leaves the machine finished. The next State is set only when IsSynchronous is false.
			State = -1;
			if (step == 0)
			{
				// When there is no raw data, or no data object is produced, the walk skips
				// straight to step 4's music and fade-in.
				if (RawMenuData == null)
				{
					step = 4;
				}
				else
				{
					Owner.m_UnionBattleMenuData = new EventDataSet(RawMenuData);
					if (Owner.m_UnionBattleMenuData == null)
					{
						step = 4;
					}
					else if (Owner.m_UnionBattleMenuData.StoryId != 0)
					{
						Owner.OPAndEDStoryPlay(Owner.m_UnionBattleMenuData.StoryId);
						// Returning false after a story, ADV or reload hand-off ends this walk
						// without running step 4's fade-in.
						return false;
					}
					else if ((Owner.IsForeverAndCheating() || Owner.IsThanksAndResentment()) && Owner.m_UnionBattleMenuData.ScriptLines.Count > 0)
					{
						Owner.EventADVPlaying(Owner.m_UnionBattleMenuData.ScriptLines, Owner.m_UnionBattleMenuData.Status, Owner.EventInfoData.GetStoryEventId(), Owner.EventUserData.GetTimingPhase());
						return false;
					}
					else if (Owner.IsForeverAndCheatingFinish())
					{
						ConfirmMenuArgs menuArgs = new ConfirmMenuArgs();
						menuArgs.Coroutine = this;
						menuArgs.SceneParams = new Dictionary<string, object>
						{
							["userID"] = Owner.EventInfoData.GetEventUserId(),
							["bonusDataList"] = 6
						};
						ScreenManager.PrepareTransition(true);
						// If the screen is already faded out, the menu reloads at once. Otherwise
						// the reload is passed to FadeOut to run afterwards.
						if (ScreenManager.CurrentState == ScreenManager.ScreenState.FadeOut)
						{
							UnitySceneManager.LoadMenu(SceneId.UnionBattleMainMenu, menuArgs.SceneParams, false);
						}
						else
						{
							ScreenManager.FadeOut(menuArgs.LoadMenuCodeMinus128);
						}
						return false;
					}
					else
					{
						Owner.m_EventPeriodLbl.text = Owner.EventInfoData.GetPeriodText();
						// The list must exist before the key visual load starts, because the load
						// callbacks append resource keys to it.
						Owner.m_ResourceKeyList = new List<ulong>();
						CoroutineHandle = Owner.StartCoroutine(SpriteLoader.LoadKeyVisual(Owner.EventInfoData.GetKeyVisualName(), OnKeyVisualLoaded3));
						if (!IsSynchronous)
						{
							State = 1;
						}
						return true;
					}
				}
			}
			if (step == 1)
			{
				// The banner is loaded only once the event has started. Otherwise step 2 continues
				// in this same call.
				if (Owner.IsEventStart())
				{
					CoroutineHandle = Owner.StartCoroutine(SpriteLoader.LoadBanner(Owner.EventInfoData.GetBannerName(), OnBannerLoadedInstant));
					if (!IsSynchronous)
					{
						State = 2;
					}
					return true;
				}
				step = 2;
			}
			if (step == 2)
			{
				// This runs in both cases. The selected-union branch fills the UI and leads to the
				// ranking step, and the other branch goes to step 4.
				Owner.ChangeUnionSelectedUI();
				if (Owner.IsUnionSelected())
				{
					Owner.EventPeriodTypeUIChange();
					if (Owner.IsJoinEvent())
					{
						Owner.m_UnionRankingRewardReceiveBadge.SetActive(Owner.EventUnionData.HasRankingReward);
						Owner.m_RewardListReceiveBadge.SetActive(Owner.EventUserData.GetUnionDisplayFlag());
						CrestData = MasterTable<UnionData>.Lookup(Owner.EventUnionData.GetSelectedUnionId().ToString());
						if (CrestData != null)
						{
							ImageHelper.SetAtlasSprite(Owner.m_CrestImg, UserSession.GetCrestSprite(Owner.m_CrestAtlas, Owner.EventUnionData.CrestId), true);
							Owner.m_CrestImg.color = UserSession.GetCrestColor(Owner.EventUnionData.GetCrestColorId());
							Owner.m_UserUnionNameLbl.text = string.Format(TextLocalizer.GetText(TextKeys.UnionNameFormat, "last_login_str"), CrestData.ReadNameKey());
							Owner.m_UserUnionPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.PointFormat, string.Empty), Owner.EventUnionData.GetUnionPoint());
						}
						// Only BEFORE and AFTER set the period label. Any other phase leaves its
						// text unchanged.
						switch (Owner.EventUserData.GetEditionKind())
						{
						case ProfileData.TimingPhase.BEFORE:
							Owner.m_PeriodTypeLbl.text = TextLocalizer.GetText(TextKeys.PeriodBefore, "masterVersion");
							break;
						case ProfileData.TimingPhase.AFTER:
							Owner.m_PeriodTypeLbl.text = TextLocalizer.GetText(TextKeys.PeriodInProgress, "  ");
							break;
						}
						Owner.m_UserRaningGetPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.PointFormat, string.Empty), Owner.EventUserData.Point);
						Owner.m_UserRaningNextPointLbl.text = string.Format(TextLocalizer.GetText(TextKeys.PointFormat, string.Empty), Owner.EventUserData.GetWindowValue());
						// A nonzero present value shows one reward item cloned from the prefab.
						// The prefab is activated before cloning and stays active; the item icon
						// is applied by RewardHandler when the load completes.
						if (Owner.EventUserData.GetPresentValue() != 0)
						{
							RewardHandler = new RewardClosure();
							RewardHandler.Coroutine = this;
							Owner.m_RewardItemPrefab.gameObject.SetActive(value: true);
							RewardHandler.RewardView = Object.Instantiate(Owner.m_RewardItemPrefab, Owner.m_RewardParentTra, true);
							CoroutineHandle = UserSession.LoadItemsByCount((BuildConfig.ItemCategory)Owner.EventUserData.GetPresentKind(), Owner.EventUserData.GetPresentAmount(), RewardHandler.ApplyRewardIcon);
							if (!IsSynchronous)
							{
								State = 3;
							}
							return true;
						}
						// With no present, the prefab is hidden and the ranking step runs in the
						// same call.
						Owner.m_RewardItemPrefab.gameObject.SetActive(value: false);
					}
					step = 3;
				}
				else
				{
					if (!TutorialManager.IsTutorialDone(TutorialManager.ProgressStepInfo.UnionBattle))
					{
						TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.UnionBattle, LockBackKey3);
					}
					// The union selection guide runs only while the union battle tutorial is
					// unfinished. The walk then skips the ranking and goes straight to music and
					// fade-in.
					step = 4;
				}
			}
			if (step == 3)
			{
				// An empty rank list shows the waiting text and builds no ranking rows.
				if (Owner.EventUnionData.GetRankingRanks().Count == 0)
				{
					Owner.m_UnionRankingWaitingTextObj.SetActive(value: true);
				}
				else
				{
					Owner.m_UnionRankingWaitingTextObj.SetActive(value: false);
					if (Owner.m_UnionRankingItemRootTra.childCount != 0)
					{
						// Indexing by position while destroying works because Unity's
						// Object.Destroy removes objects only at the end of the frame, so
						// childCount does not shrink during the loop.
						for (int i = 0; i < Owner.m_UnionRankingItemRootTra.childCount; i++)
						{
							Object.Destroy(Owner.m_UnionRankingItemRootTra.GetChild(i).gameObject);
						}
					}
					// The row count comes from the points list, while each row also reads the
					// unions and ranks lists at the same index, so those lists must be at least as
					// long. Rows whose union is missing from the master table stay uninitialised.
					ItemPool<UnionBattleRankingItem> rankingItems = new ItemPool<UnionBattleRankingItem>(Owner.m_UnionRankingItemPrefab, Owner.EventUnionData.GetRankingPoints().Count, Owner.m_UnionRankingItemRootTra, false);
					for (int i = 0; i < rankingItems.Count; i++)
					{
						UnionData rankedUnion = MasterTable<UnionData>.Lookup(Owner.EventUnionData.GetRankingUnions()[i].GetUnionId().ToString());
						if (rankedUnion != null)
						{
							rankingItems[i].Init(Owner.EventUnionData.GetRankingRanks()[i].Rank, rankedUnion.Name, Owner.EventUnionData.GetRankingPoints()[i].Score);
						}
					}
				}
				Owner.m_UserRankingLbl.text = string.Format(TextLocalizer.GetText(TextKeys.RankFormat, "#,0"), Owner.EventUserData.Rank);
				// The battle button is enabled only after the event starts. The flag-state variant
				// also starts the blink effect.
				if (Owner.IsEventStart())
				{
					if (Owner.EventUserData.GetEventBattleFlagState())
					{
						Owner.m_EventBattleBtnMultiSwitch.Switch(7);
						Owner.m_ImgBlink.StartBlink();
					}
					else
					{
						Owner.m_EventBattleBtnMultiSwitch.Switch(0);
					}
				}
				else
				{
					Owner.m_EventBattleBtnMultiSwitch.SwitchDisabled(1);
				}
				step = 4;
			}
			if (step == 4)
			{
				SoundManager.PlayBGM(BuildConfig.SceneId.ADVUesugi);
				Owner.CommonUIInitialize();
				// The back key is unlocked only after the fade-in completes.
				ScreenManager.FadeIn(delegate
				{
					InputManager.BackKeyEventLock(false);
				});
			}
			return false;
		}

		private static void HideScreenOverlay()
		{
			ScreenManager.SetOverlayState(false);
		}

		/// <summary>
		/// Each load callback sets the sprite on its image and records the key in
		/// m_ResourceKeyList. The callbacks differ only in the target image and the boolean passed
		/// to SetAtlasSprite.
		/// </summary>
		internal void OnBannerLoaded2(ulong resourceKey, ResourceHandle handle, Sprite sprite)
		{
			ImageHelper.SetAtlasSprite(Owner.m_BannerImg, sprite, true);
			Owner.m_ResourceKeyList.Add(resourceKey);
		}

		private static void ShowScreenAfterLoad()
		{
			ScreenManager.SetScreenVisible(true);
		}

		/// <summary>
		/// Every GetCoroutineHandle variant returns the same shared CoroutineHandle field.
		/// </summary>
		private object GetCoroutineHandle1()
		{
			return CoroutineHandle;
		}

		internal void OnKeyVisualLoaded3(ulong resourceKey, ResourceHandle handle, Sprite sprite)
		{
			ImageHelper.SetAtlasSprite(Owner.m_KeyVisualImg, sprite, false);
			Owner.m_ResourceKeyList.Add(resourceKey);
		}

		private object GetCoroutineHandle2()
		{
			return CoroutineHandle;
		}

		private object GetCoroutineHandle3()
		{
			return CoroutineHandle;
		}

		internal void OnBannerLoadedWithoutFade(ulong resourceKey, ResourceHandle handle, Sprite sprite)
		{
			ImageHelper.SetAtlasSprite(Owner.m_BannerImg, sprite, false);
			Owner.m_ResourceKeyList.Add(resourceKey);
		}

		private static void LockBackKey()
		{
			InputManager.BackKeyEventLock(true);
		}

		internal void OnKeyVisualLoadedWithFade(ulong resourceKey, ResourceHandle handle, Sprite sprite)
		{
			ImageHelper.SetAtlasSprite(Owner.m_KeyVisualImg, sprite, true);
			Owner.m_ResourceKeyList.Add(resourceKey);
		}

		private static void ShowScreenOverlay()
		{
			ScreenManager.SetOverlayVisible(true);
		}

		private object GetCoroutineHandle4()
		{
			return CoroutineHandle;
		}

		internal void OnKeyVisualLoadedWithoutFade(ulong resourceKey, ResourceHandle handle, Sprite sprite)
		{
			ImageHelper.SetAtlasSprite(Owner.m_KeyVisualImg, sprite, false);
			Owner.m_ResourceKeyList.Add(resourceKey);
		}

		private object GetCoroutineHandle5()
		{
			return CoroutineHandle;
		}

		private static void UnlockBackKey2()
		{
			InputManager.BackKeyEventLock(false);
		}

		/// <summary>
		/// Restarting the step machine is not supported. Calling this always throws
		/// NotSupportedException.
		/// </summary>
		public void Reset4()
		{
			throw new System.NotSupportedException();
		}

		private object GetCoroutineHandle6()
		{
			return CoroutineHandle;
		}

		private object GetCoroutineHandle7()
		{
			return CoroutineHandle;
		}

		private object GetCoroutineHandle8()
		{
			return CoroutineHandle;
		}

		private object GetCoroutineHandle9()
		{
			return CoroutineHandle;
		}

		internal void OnKeyVisualLoadedAlternate(ulong resourceKey, ResourceHandle handle, Sprite sprite)
		{
			ImageHelper.SetAtlasSprite(Owner.m_KeyVisualImg, sprite, true);
			Owner.m_ResourceKeyList.Add(resourceKey);
		}

		private object GetCoroutineHandle10()
		{
			return CoroutineHandle;
		}

		private static void LockBackKeyAlternate()
		{
			InputManager.BackKeyEventLock(true);
		}
	}
}
