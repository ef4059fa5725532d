/*
 * Handles the card select screen's return to the card list, its tutorial handoff, and the loading
 * of user decks, cards and items from server responses. Each RestoreScroll method writes the saved
 * horizontal scroll value back onto one scroll rect of the card list, then calls a ScreenManager
 * show or fade-in method and passes it a tutorial step as the callback. Each tutorial step first
 * changes a scroll setting on the card list. Then, only when m_Type matches the mode that method
 * checks, it does one of three things: hands a grid item to TutorialManager, starts a second
 * tutorial with a ClosePopupFor or BreakAway method as its callback, or opens the break-away list
 * popup itself and sets the back key lock. The ResponseCallbacks loaders parse a response with
 * DataReader, write decks, cards and, when a key check passes, items into UserSession, and end by
 * writing the shared IsLoaded flag that the Is methods report.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class CardSelectBase : CharaSelectBase
{
	private sealed partial class CardSelectFlow
	{
		// The card id selector the list flows use under other names.
		private static uint PJFNHHKGIJE(CardData4 card) { return SelectCardIdK(card); }
		/// <summary>
		/// Like the method above it, this returns SelectCardIdK's result for the card unchanged.
		/// All three names share one selector, so a change to SelectCardIdK reaches every caller of
		/// all three.
		/// </summary>
		private static uint BJIJIMGHFEA(CardData4 card) { return SelectCardIdK(card); }
		private static uint LKFKBLMLCNE(CardData4 card) { return SelectCardIdK(card); }

		private sealed partial class CardSelectActions
		{
			/// <summary>
			/// Opens the owner's break-away list popup only when m_Type is
			/// CardSelectMode.CardStory. Every ClosePopupFor method in this class has the same
			/// single-mode gate and differs only in the mode it compares, so in any other mode the
			/// call does nothing.
			/// </summary>
			internal void ClosePopupForCardStory()
			{
				if (this.Flow.Owner.m_Type == CardSelectBase.CardSelectMode.CardStory)
				{
					this.Flow.Owner.PopupBreakAwayList();
				}
			}

			/// <summary>
			/// CardStory tutorial step. Scrolling is switched off first, then one of three branches
			/// runs. While TutorialManager.IsNotEnded, the second grid item loses its long-click
			/// callback and its normalObj goes to ProcessTutorialMessage. Otherwise, if
			/// NeedsTutorial, the SkinshipSeparation second tutorial runs with BreakAwayForSkinShip
			/// as its callback. In any other case the popup opens directly and the back key lock is
			/// set to true.
			/// </summary>
			internal void CardStoryTutorialStep()
			{
				// The null check guards only this scroll toggle. The IsNotEnded branch below
				// indexes m_CardList's item list directly, so that branch needs a list that is set
				// and holds at least two items, because index 1 is the second item.
				if (this.Flow.Owner.m_CardList != null)
				{
					this.Flow.Owner.m_CardList.GetScrollRectSe.SetScrollEnabled(false);
				}
				if (this.Flow.Owner.m_Type == CardSelectBase.CardSelectMode.CardStory)
				{
					if (TutorialManager.IsNotEnded)
					{
						CardGridItem cardGridItem = this.Flow.Owner.m_CardList.GetItemList()[1];
						// Clearing the long-click callback before handing the item to the tutorial
						// leaves no long-click action attached to the item the tutorial points at.
						cardGridItem.SetOnLongClickCallback(null);
						TutorialManager.ProcessTutorialMessage(new object[]
						{
							cardGridItem.normalObj
						});
					}
					else if (this.NeedsTutorial)
					{
						TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.SkinshipSeparation, this.BreakAwayForSkinShip);
					}
					else
					{
						this.Flow.Owner.PopupBreakAwayList();
						InputManager.BackKeyEventLock(true);
					}
				}
			}

			internal void ClosePopupForMode4()
			{
				if (this.Flow.Owner.m_Type == CardSelectBase.CardSelectMode.Mode4)
				{
					this.Flow.Owner.PopupBreakAwayList();
				}
			}

			/// <summary>
			/// Writes m_HorizontalScrollValue onto the scroll rect from GetScrollRect before the
			/// fade-in starts, so the list is already at the saved position when it appears. The
			/// value is normalized: 0 is the left end and 1 the right end, so a saved 0.5 reopens
			/// the list halfway across. Every RestoreScroll method has this shape and differs only
			/// in the scroll-rect getter, the ScreenManager call and the callback.
			/// </summary>
			internal void RestoreScrollThenFadeIn()
			{
				this.Flow.Owner.m_CardList.GetItemListCreator.GetScrollRect().horizontalNormalizedPosition = this.Flow.Owner.m_HorizontalScrollValue;
				ScreenManager.FadeIn(this.EnableScrollAndRunCardStoryTutorial);
			}

			/// <summary>
			/// Same restore, but onto GetSkinScrollRect, with DisableScrollAndRunMode4Tutorial as
			/// the FadeIn callback.
			/// </summary>
			internal void RestoreSkinScrollThenFadeIn()
			{
				this.Flow.Owner.m_CardList.GetItemListCreator.GetSkinScrollRect().horizontalNormalizedPosition = this.Flow.Owner.m_HorizontalScrollValue;
				ScreenManager.FadeIn(this.DisableScrollAndRunMode4Tutorial);
			}

			internal void ClosePopupForMode6()
			{
				if (this.Flow.Owner.m_Type == CardSelectBase.CardSelectMode.Mode6)
				{
					this.Flow.Owner.PopupBreakAwayList();
				}
			}

			internal void ClosePopupForMode7()
			{
				if (this.Flow.Owner.m_Type == CardSelectBase.CardSelectMode.Mode7)
				{
					this.Flow.Owner.PopupBreakAwayList();
				}
			}

			/// <summary>
			/// Uses ShowScreen instead of FadeIn. The callback is
			/// EnableScrollAndRunCardStoryTutorial, the same one RestoreScrollThenFadeIn passes, so
			/// both entry points end in the same CardStory step.
			/// </summary>
			internal void RestoreScrollThenShowScreen()
			{
				this.Flow.Owner.m_CardList.GetItemListCreator.GetListScrollRect().horizontalNormalizedPosition = this.Flow.Owner.m_HorizontalScrollValue;
				ScreenManager.ShowScreen(this.EnableScrollAndRunCardStoryTutorial);
			}

			internal void ClosePopupForMode3()
			{
				if (this.Flow.Owner.m_Type == CardSelectBase.CardSelectMode.Mode3)
				{
					this.Flow.Owner.PopupBreakAwayList();
				}
			}

			internal void ClosePopupForUnitEdit()
			{
				if (this.Flow.Owner.m_Type == CardSelectBase.CardSelectMode.UnitEdit)
				{
					this.Flow.Owner.PopupBreakAwayList();
				}
			}

			/// <summary>
			/// Mode3 counterpart of CardStoryTutorialStep with the same three branches and the same
			/// second-item hand-off. Here the item goes to TutorialProcessRun, and the second
			/// tutorial is SkinshipAwaking with ClosePopupForMode3 as its callback, whose Mode3
			/// gate matches the mode checked here.
			/// </summary>
			internal void Mode3TutorialStep()
			{
				if (this.Flow.Owner.m_CardList != null)
				{
					this.Flow.Owner.m_CardList.GetScrollRectSe.SetScrollEnabled(false);
				}
				if (this.Flow.Owner.m_Type == CardSelectBase.CardSelectMode.Mode3)
				{
					if (TutorialManager.IsNotEnded)
					{
						CardGridItem cardGridItem = this.Flow.Owner.m_CardList.GetItemList()[1];
						cardGridItem.SetOnLongClickCallback(null);
						TutorialManager.TutorialProcessRun(new object[]
						{
							cardGridItem.normalObj
						});
					}
					else if (this.NeedsTutorial)
					{
						TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.SkinshipAwaking, this.ClosePopupForMode3);
					}
					else
					{
						this.Flow.Owner.PopupBreakAwayList();
						InputManager.BackKeyEventLock(true);
					}
				}
			}

			/// <summary>
			/// Restores onto GetCardScrollRect and shows the screen with
			/// DisableScrollAndRunMode5Step as the callback.
			/// </summary>
			internal void RestoreScrollThenShowSkinScreen()
			{
				this.Flow.Owner.m_CardList.GetItemListCreator.GetCardScrollRect().horizontalNormalizedPosition = this.Flow.Owner.m_HorizontalScrollValue;
				ScreenManager.ShowScreen(this.DisableScrollAndRunMode5Step);
			}

			internal void ClosePopupForUnitEditReturn()
			{
				if (this.Flow.Owner.m_Type == CardSelectBase.CardSelectMode.UnitEdit)
				{
					this.Flow.Owner.PopupBreakAwayList();
				}
			}

			internal void ClosePopupForCardStoryReturn()
			{
				if (this.Flow.Owner.m_Type == CardSelectBase.CardSelectMode.CardStory)
				{
					this.Flow.Owner.PopupBreakAwayList();
				}
			}

			internal void ClosePopupForMode7Return()
			{
				if (this.Flow.Owner.m_Type == CardSelectBase.CardSelectMode.Mode7)
				{
					this.Flow.Owner.PopupBreakAwayList();
				}
			}

			internal void ClosePopupForSkinShip()
			{
				if (this.Flow.Owner.m_Type == CardSelectBase.CardSelectMode.SkinShip)
				{
					this.Flow.Owner.PopupBreakAwayList();
				}
			}

			/// <summary>
			/// Restores onto GetMainScrollRect. DisableScrollAndRunUnitEditTutorial is the
			/// callback, the same step that RestoreScrollThenShowMenuScreen passes to
			/// ShowMenuScreen.
			/// </summary>
			internal void RestoreScrollThenShowBackScreen()
			{
				this.Flow.Owner.m_CardList.GetItemListCreator.GetMainScrollRect().horizontalNormalizedPosition = this.Flow.Owner.m_HorizontalScrollValue;
				ScreenManager.ShowScreen(this.DisableScrollAndRunUnitEditTutorial);
			}

			internal void ClosePopupForMode7Exit()
			{
				if (this.Flow.Owner.m_Type == CardSelectBase.CardSelectMode.Mode7)
				{
					this.Flow.Owner.PopupBreakAwayList();
				}
			}

			/// <summary>
			/// Passes CardStoryTutorialStep itself as the ShowScreen callback. This path therefore
			/// turns scrolling off with SetScrollEnabled(false), while the path through
			/// EnableScrollAndRunCardStoryTutorial turns dragging on.
			/// </summary>
			internal void RestoreScrollThenShowCardStory()
			{
				this.Flow.Owner.m_CardList.GetItemListCreator.GetCardScrollRect().horizontalNormalizedPosition = this.Flow.Owner.m_HorizontalScrollValue;
				ScreenManager.ShowScreen(this.CardStoryTutorialStep);
			}

			/// <summary>
			/// Restores onto GetTopScrollRect and hands OnScrollDisableCardStory to ShowScreen.
			/// </summary>
			internal void RestoreScrollThenShowTitleScreen()
			{
				this.Flow.Owner.m_CardList.GetItemListCreator.GetTopScrollRect().horizontalNormalizedPosition = this.Flow.Owner.m_HorizontalScrollValue;
				ScreenManager.ShowScreen(this.OnScrollDisableCardStory);
			}

			internal void ClosePopupForUnitEditExit()
			{
				if (this.Flow.Owner.m_Type == CardSelectBase.CardSelectMode.UnitEdit)
				{
					this.Flow.Owner.PopupBreakAwayList();
				}
			}

			/// <summary>
			/// Mode5 step that turns dragging off rather than scrolling and uses the first grid
			/// item (index 0), so its IsNotEnded branch needs at least one item. In its
			/// direct-popup branch it calls BackKeyEventLock with false, where the CardStory and
			/// Mode3 steps pass true.
			/// </summary>
			internal void DisableScrollAndRunMode5Tutorial()
			{
				if (this.Flow.Owner.m_CardList != null)
				{
					this.Flow.Owner.m_CardList.GetScrollRectSe.SetDragEnabled(false);
				}
				if (this.Flow.Owner.m_Type == CardSelectBase.CardSelectMode.Mode5)
				{
					if (TutorialManager.IsNotEnded)
					{
						CardGridItem cardGridItem = this.Flow.Owner.m_CardList.GetItemList()[0];
						cardGridItem.SetOnLongClickCallback(null);
						TutorialManager.ProcessTutorialEvent(new object[]
						{
							cardGridItem.normalObj
						});
					}
					else if (this.NeedsTutorial)
					{
						TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.SkinshipSeparation, this.ClosePopupForMode3);
					}
					else
					{
						this.Flow.Owner.PopupBreakAwayList();
						InputManager.BackKeyEventLock(false);
					}
				}
			}

			/// <summary>
			/// Restores onto GetEventScrollRect and uses ShowMenuScreen with OnScrollEnableSkinship
			/// as the callback.
			/// </summary>
			internal void RestoreScrollThenShowEventScreen()
			{
				this.Flow.Owner.m_CardList.GetItemListCreator.GetEventScrollRect().horizontalNormalizedPosition = this.Flow.Owner.m_HorizontalScrollValue;
				ScreenManager.ShowMenuScreen(this.OnScrollEnableSkinship);
			}

			internal void ClosePopupForMode5()
			{
				if (this.Flow.Owner.m_Type == CardSelectBase.CardSelectMode.Mode5)
				{
					this.Flow.Owner.PopupBreakAwayList();
				}
			}

			/// <summary>
			/// Mode3 step that calls SetScrollActive(false) instead of SetScrollEnabled. It then
			/// makes the same second-item hand-off to ProcessTutorialMessage that
			/// CardStoryTutorialStep makes.
			/// </summary>
			internal void DisableScrollAndRunMode3Tutorial()
			{
				if (this.Flow.Owner.m_CardList != null)
				{
					this.Flow.Owner.m_CardList.GetScrollRectSe.SetScrollActive(false);
				}
				if (this.Flow.Owner.m_Type == CardSelectBase.CardSelectMode.Mode3)
				{
					if (TutorialManager.IsNotEnded)
					{
						CardGridItem cardGridItem = this.Flow.Owner.m_CardList.GetItemList()[1];
						cardGridItem.SetOnLongClickCallback(null);
						TutorialManager.ProcessTutorialMessage(new object[]
						{
							cardGridItem.normalObj
						});
					}
					else if (this.NeedsTutorial)
					{
						TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.SkinshipAwaking, this.ClosePopupForUnitEdit);
					}
					else
					{
						this.Flow.Owner.PopupBreakAwayList();
						InputManager.BackKeyEventLock(true);
					}
				}
			}

			/// <summary>
			/// Restores onto GetMainScrollRect and shows the screen with OnScrollDisableSkinship as
			/// the callback.
			/// </summary>
			internal void RestoreScrollThenShowBattleScreen()
			{
				this.Flow.Owner.m_CardList.GetItemListCreator.GetMainScrollRect().horizontalNormalizedPosition = this.Flow.Owner.m_HorizontalScrollValue;
				ScreenManager.ShowScreen(this.OnScrollDisableSkinship);
			}

			/// <summary>
			/// CardStory step reached after both the FadeIn restore and the ShowScreen restore. It
			/// turns dragging back on, then points the tutorial at the first grid item through
			/// ProcessTutorialEvent.
			/// </summary>
			internal void EnableScrollAndRunCardStoryTutorial()
			{
				if (this.Flow.Owner.m_CardList != null)
				{
					this.Flow.Owner.m_CardList.GetScrollRectSe.SetDragEnabled(true);
				}
				if (this.Flow.Owner.m_Type == CardSelectBase.CardSelectMode.CardStory)
				{
					if (TutorialManager.IsNotEnded)
					{
						CardGridItem cardGridItem = this.Flow.Owner.m_CardList.GetItemList()[0];
						cardGridItem.SetOnLongClickCallback(null);
						TutorialManager.ProcessTutorialEvent(new object[]
						{
							cardGridItem.normalObj
						});
					}
					else if (this.NeedsTutorial)
					{
						TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.SkinshipSeparation, this.ClosePopupForMode8);
					}
					else
					{
						this.Flow.Owner.PopupBreakAwayList();
						InputManager.BackKeyEventLock(true);
					}
				}
			}

			/// <summary>
			/// Mode5 step reached from RestoreScrollThenShowSkinScreen. It calls
			/// SetScrollActive(false) and routes the first grid item through ProcessTutorialMessage
			/// rather than ProcessTutorialEvent.
			/// </summary>
			internal void DisableScrollAndRunMode5Step()
			{
				if (this.Flow.Owner.m_CardList != null)
				{
					this.Flow.Owner.m_CardList.GetScrollRectSe.SetScrollActive(false);
				}
				if (this.Flow.Owner.m_Type == CardSelectBase.CardSelectMode.Mode5)
				{
					if (TutorialManager.IsNotEnded)
					{
						CardGridItem cardGridItem = this.Flow.Owner.m_CardList.GetItemList()[0];
						cardGridItem.SetOnLongClickCallback(null);
						TutorialManager.ProcessTutorialMessage(new object[]
						{
							cardGridItem.normalObj
						});
					}
					else if (this.NeedsTutorial)
					{
						TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.SkinshipSeparation, this.ClosePopupForMode3);
					}
					else
					{
						this.Flow.Owner.PopupBreakAwayList();
						InputManager.BackKeyEventLock(false);
					}
				}
			}

			/// <summary>
			/// SkinShip step reached from RestoreScrollThenFadeInSkinShip. It sets IsScrollEnabled
			/// to true directly instead of calling a setter method. When neither tutorial branch
			/// applies, it opens the popup with the back key lock set to false.
			/// </summary>
			internal void EnableScrollAndRunSkinShipTutorial()
			{
				if (this.Flow.Owner.m_CardList != null)
				{
					this.Flow.Owner.m_CardList.GetScrollRectSe.IsScrollEnabled = true;
				}
				if (this.Flow.Owner.m_Type == CardSelectBase.CardSelectMode.SkinShip)
				{
					if (TutorialManager.IsNotEnded)
					{
						CardGridItem cardGridItem = this.Flow.Owner.m_CardList.GetItemList()[0];
						cardGridItem.SetOnLongClickCallback(null);
						TutorialManager.TutorialProcessRun(new object[]
						{
							cardGridItem.normalObj
						});
					}
					else if (this.NeedsTutorial)
					{
						// The callback ClosePopupForSkinShipExit is gated on SkinShip, the same
						// mode this method checks.
						TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.SkinshipSeparation, this.ClosePopupForSkinShipExit);
					}
					else
					{
						this.Flow.Owner.PopupBreakAwayList();
						InputManager.BackKeyEventLock(false);
					}
				}
			}

			internal void RestoreScrollThenShowMenuScreen()
			{
				this.Flow.Owner.m_CardList.GetItemListCreator.GetMainScrollRect().horizontalNormalizedPosition = this.Flow.Owner.m_HorizontalScrollValue;
				ScreenManager.ShowMenuScreen(this.DisableScrollAndRunUnitEditTutorial);
			}

			internal void ClosePopupForUnitEditMenu()
			{
				if (this.Flow.Owner.m_Type == CardSelectBase.CardSelectMode.UnitEdit)
				{
					this.Flow.Owner.PopupBreakAwayList();
				}
			}

			internal void ClosePopupForSkinShipExit()
			{
				if (this.Flow.Owner.m_Type == CardSelectBase.CardSelectMode.SkinShip)
				{
					this.Flow.Owner.PopupBreakAwayList();
				}
			}

			/// <summary>
			/// Mode4 step reached from RestoreSkinScrollThenFadeIn. It turns touch off on the card
			/// list's scroll and hands the first grid item to ProcessTutorialEvent. When the main
			/// tutorial has ended but NeedsTutorial holds, it runs the SkinshipAwaking second
			/// tutorial.
			/// </summary>
			internal void DisableScrollAndRunMode4Tutorial()
			{
				if (this.Flow.Owner.m_CardList != null)
				{
					this.Flow.Owner.m_CardList.GetScrollRectSe.SetTouchEnabled(false);
				}
				if (this.Flow.Owner.m_Type == CardSelectBase.CardSelectMode.Mode4)
				{
					if (TutorialManager.IsNotEnded)
					{
						CardGridItem cardGridItem = this.Flow.Owner.m_CardList.GetItemList()[0];
						cardGridItem.SetOnLongClickCallback(null);
						TutorialManager.ProcessTutorialEvent(new object[]
						{
							cardGridItem.normalObj
						});
					}
					else if (this.NeedsTutorial)
					{
						TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.SkinshipAwaking, this.ClosePopupForCardStoryReturn);
					}
					else
					{
						this.Flow.Owner.PopupBreakAwayList();
						InputManager.BackKeyEventLock(true);
					}
				}
			}

			internal void ClosePopupForMode8()
			{
				if (this.Flow.Owner.m_Type == CardSelectBase.CardSelectMode.Mode8)
				{
					this.Flow.Owner.PopupBreakAwayList();
				}
			}

			/// <summary>
			/// Restores onto GetShipScrollRect before fading in, with the SkinShip step as the
			/// callback.
			/// </summary>
			internal void RestoreScrollThenFadeInSkinShip()
			{
				this.Flow.Owner.m_CardList.GetItemListCreator.GetShipScrollRect().horizontalNormalizedPosition = this.Flow.Owner.m_HorizontalScrollValue;
				ScreenManager.FadeIn(this.EnableScrollAndRunSkinShipTutorial);
			}

			/// <summary>
			/// Mode5 step that reactivates scrolling with SetScrollActive(true) before the
			/// first-item hand-off to ProcessTutorialEvent.
			/// </summary>
			internal void EnableScrollAndRunMode5Tutorial()
			{
				if (this.Flow.Owner.m_CardList != null)
				{
					this.Flow.Owner.m_CardList.GetScrollRectSe.SetScrollActive(true);
				}
				if (this.Flow.Owner.m_Type == CardSelectBase.CardSelectMode.Mode5)
				{
					if (TutorialManager.IsNotEnded)
					{
						CardGridItem cardGridItem = this.Flow.Owner.m_CardList.GetItemList()[0];
						cardGridItem.SetOnLongClickCallback(null);
						TutorialManager.ProcessTutorialEvent(new object[]
						{
							cardGridItem.normalObj
						});
					}
					else if (this.NeedsTutorial)
					{
						TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.SkinshipSeparation, this.ClosePopupForMode7);
					}
					else
					{
						this.Flow.Owner.PopupBreakAwayList();
						InputManager.BackKeyEventLock(false);
					}
				}
			}

			/// <summary>
			/// UnitEdit step shared by the back-screen restore and the menu-screen restore. It
			/// turns input off on the scroll and passes BreakAwayForUnitEdit as the callback of the
			/// SkinshipAwaking second tutorial.
			/// </summary>
			internal void DisableScrollAndRunUnitEditTutorial()
			{
				if (this.Flow.Owner.m_CardList != null)
				{
					this.Flow.Owner.m_CardList.GetScrollRectSe.SetInputEnabled(false);
				}
				if (this.Flow.Owner.m_Type == CardSelectBase.CardSelectMode.UnitEdit)
				{
					if (TutorialManager.IsNotEnded)
					{
						CardGridItem cardGridItem = this.Flow.Owner.m_CardList.GetItemList()[0];
						cardGridItem.SetOnLongClickCallback(null);
						TutorialManager.ProcessTutorialMessage(new object[]
						{
							cardGridItem.normalObj
						});
					}
					else if (this.NeedsTutorial)
					{
						TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.SkinshipAwaking, this.BreakAwayForUnitEdit);
					}
					else
					{
						this.Flow.Owner.PopupBreakAwayList();
						InputManager.BackKeyEventLock(true);
					}
				}
			}

			/// <summary>
			/// SkinShip step that sets IsScrollEnabled to false, the reverse of
			/// EnableScrollAndRunSkinShipTutorial. Otherwise it makes the same first-item
			/// TutorialProcessRun hand-off.
			/// </summary>
			internal void EnableScrollAndRunSkinShipAwaking()
			{
				if (this.Flow.Owner.m_CardList != null)
				{
					this.Flow.Owner.m_CardList.GetScrollRectSe.IsScrollEnabled = false;
				}
				if (this.Flow.Owner.m_Type == CardSelectBase.CardSelectMode.SkinShip)
				{
					if (TutorialManager.IsNotEnded)
					{
						CardGridItem cardGridItem = this.Flow.Owner.m_CardList.GetItemList()[0];
						cardGridItem.SetOnLongClickCallback(null);
						TutorialManager.TutorialProcessRun(new object[]
						{
							cardGridItem.normalObj
						});
					}
					else if (this.NeedsTutorial)
					{
						TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.SkinshipAwaking, this.ClosePopupForCardStory);
					}
					else
					{
						this.Flow.Owner.PopupBreakAwayList();
						InputManager.BackKeyEventLock(false);
					}
				}
			}

			/// <summary>
			/// Restores onto GetSkinScrollRect, as RestoreSkinScrollThenFadeIn does, but its FadeIn
			/// callback is the CardStory step instead of the Mode4 one.
			/// </summary>
			internal void RestoreScrollThenFadeInReturn()
			{
				this.Flow.Owner.m_CardList.GetItemListCreator.GetSkinScrollRect().horizontalNormalizedPosition = this.Flow.Owner.m_HorizontalScrollValue;
				ScreenManager.FadeIn(this.EnableScrollAndRunCardStoryTutorial);
			}
		}

		private sealed partial class ResponseCallbacks
		{
			/// <summary>
			/// Each of the three Apply methods forwards the response unchanged to LoadUserData, so
			/// all three write the same session data and leave IsLoaded true.
			/// </summary>
			internal void ApplyUserDeckAndCardData(object response) { LoadUserData(response); }
			internal void ApplyMovieAndUnionId(object response) { LoadUserData(response); }
			internal void ApplyCharaNameAndEnemyId(object response) { LoadUserData(response); }
			/// <summary>
			/// Reports the shared flag unchanged, as IsLoadComplete, IsDataReady, IsLoadFinished,
			/// IsQueueReady, IsSyncDone and IsSaveReady also do. Only IsLoadPending reports the
			/// negation.
			/// </summary>
			internal bool IsGachaLoadDone() { return IsLoaded; }

			/// <summary>
			/// One completion flag shared by every loader in this class. Each Load method writes it
			/// as its last statement, so the Is queries see whatever the most recent loader wrote.
			/// If DataReader throws partway through, the flag keeps its previous value.
			/// </summary>
			internal bool IsLoaded;

			/// <summary>
			/// Builds one DataReader over the response and reads three lists from it by key. Decks
			/// go through SetUserDecks and cards are assigned to UserCards. Items are set and
			/// refreshed only when IsEmptyOrHasKey passes, so a failed check leaves the session's
			/// items as they were. The flag is written after all session writes.
			/// </summary>
			internal void LoadUserData(object response)
			{
				DataReader dataReader = new DataReader(response);
				UserSession.SetUserDecks(dataReader.GetObjectList<DeckData>("userID", null));
				UserSession.UserCards = dataReader.GetObjectList<CardData4>("chara_face", null);
				if (dataReader.IsEmptyOrHasKey("yyyy/MM/dd"))
				{
					List<UserItem> items = dataReader.GetObjectList<UserItem>("message_start_time", null);
					UserSession.SetUserItems(items);
					UserSession.RefreshUserItems();
				}
				this.IsLoaded = true;
			}

			/// <summary>
			/// Same sequence as LoadUserData under its own keys, except that decks are assigned to
			/// UserDecks instead of going through SetUserDecks.
			/// </summary>
			internal void LoadQuestData(object response)
			{
				DataReader dataReader = new DataReader(response);
				UserSession.UserDecks = dataReader.GetObjectList<DeckData>("path.Length > 256", null);
				UserSession.UserCards = dataReader.GetObjectList<CardData4>("questListType", null);
				if (dataReader.IsEmptyOrHasKey("common_stamina_recovered"))
				{
					List<UserItem> items = dataReader.GetObjectList<UserItem>("back_cardStatusFlg", null);
					UserSession.SetUserItems(items);
					UserSession.RefreshUserItems();
				}
				this.IsLoaded = false;
			}

			/// <summary>
			/// Uses SetUserCards instead of assigning UserCards, gates items on HasKeyOrFalse, and
			/// ends the item step with UpdateUserItems rather than RefreshUserItems.
			/// </summary>
			internal void LoadTargetsData(object response)
			{
				DataReader dataReader = new DataReader(response);
				UserSession.SetUserDecks(dataReader.GetObjectList<DeckData>("targetsData", null));
				UserSession.SetUserCards(dataReader.GetObjectList<CardData4>("menu_com_title_skinship", null));
				if (dataReader.HasKeyOrFalse(".txt"))
				{
					List<UserItem> items = dataReader.GetObjectList<UserItem>("Tutorial_Start_Message", null);
					UserSession.SetUserItems(items);
					UserSession.UpdateUserItems();
				}
				this.IsLoaded = false;
			}

			/// <summary>
			/// Follows LoadUserData step for step, except that decks are assigned directly to
			/// UserDecks.
			/// </summary>
			internal void LoadFlameStripData(object response)
			{
				DataReader dataReader = new DataReader(response);
				UserSession.UserDecks = dataReader.GetObjectList<DeckData>("cad_flame_strip_{0}", null);
				UserSession.UserCards = dataReader.GetObjectList<CardData4>("skinship_breakaway_release_popup_titlte", null);
				if (dataReader.IsEmptyOrHasKey("battle_result_eventpoint_title"))
				{
					List<UserItem> items = dataReader.GetObjectList<UserItem>("evolution_card_id", null);
					UserSession.SetUserItems(items);
					UserSession.RefreshUserItems();
				}
				this.IsLoaded = true;
			}

			/// <summary>
			/// Decks and cards both go through setters. Items are gated on HasKeyOrFalse and
			/// refreshed with RefreshUserItems.
			/// </summary>
			internal void LoadDlTextData(object response)
			{
				DataReader dataReader = new DataReader(response);
				UserSession.SetUserDecks(dataReader.GetObjectList<DeckData>("mst_dl_txt", null));
				UserSession.SetUserCards(dataReader.GetObjectList<CardData4>("userCardParamData", null));
				if (dataReader.HasKeyOrFalse("back_menu"))
				{
					List<UserItem> items = dataReader.GetObjectList<UserItem>("getDelayTime", null);
					UserSession.SetUserItems(items);
					UserSession.RefreshUserItems();
				}
				this.IsLoaded = false;
			}

			internal bool IsLoadComplete()
			{
				return this.IsLoaded;
			}

			/// <summary>
			/// The only query that returns the negation of IsLoaded. It reads true before any
			/// loader has run, because a bool field starts false.
			/// </summary>
			internal bool IsLoadPending()
			{
				return !this.IsLoaded;
			}

			/// <summary>
			/// Items are merged with MergeUserItems rather than replaced through SetUserItems, then
			/// updated. The gate is HasDataKey.
			/// </summary>
			internal void LoadCrossSymbolData(object response)
			{
				DataReader dataReader = new DataReader(response);
				UserSession.UserDecks = dataReader.GetObjectList<DeckData>(" s (", null);
				UserSession.SetUserCards(dataReader.GetObjectList<CardData4>("yellow", null));
				if (dataReader.HasDataKey("common_symbol_cross"))
				{
					List<UserItem> items = dataReader.GetObjectList<UserItem>("mstCardIDs", null);
					UserSession.MergeUserItems(items);
					UserSession.UpdateUserItems();
				}
				this.IsLoaded = true;
			}

			/// <summary>
			/// Decks and cards go through setters. When HasDataKey passes, items are set and then
			/// updated with UpdateUserItems.
			/// </summary>
			internal void LoadFriendSearchData(object response)
			{
				DataReader dataReader = new DataReader(response);
				UserSession.SetUserDecks(dataReader.GetObjectList<DeckData>("friend_search_result_popup_title", null));
				UserSession.SetUserCards(dataReader.GetObjectList<CardData4>("userLevel", null));
				if (dataReader.HasDataKey("battlemenu_ereainfo_reward"))
				{
					List<UserItem> items = dataReader.GetObjectList<UserItem>("eventReward", null);
					UserSession.SetUserItems(items);
					UserSession.UpdateUserItems();
				}
				this.IsLoaded = true;
			}

			internal bool IsDataReady()
			{
				return this.IsLoaded;
			}

			internal bool IsLoadFinished()
			{
				return this.IsLoaded;
			}

			internal bool IsQueueReady()
			{
				return this.IsLoaded;
			}

			internal bool IsSyncDone()
			{
				return this.IsLoaded;
			}

			/// <summary>
			/// The one loader that merges cards through MergeUserCards. It also merges rather than
			/// replaces items, gated on IsNullOrHasKey.
			/// </summary>
			internal void LoadUnionData(object response)
			{
				DataReader dataReader = new DataReader(response);
				UserSession.UserDecks = dataReader.GetObjectList<DeckData>("union_description", null);
				UserSession.MergeUserCards(dataReader.GetObjectList<CardData4>("helpPoint", null));
				if (dataReader.IsNullOrHasKey("charaID"))
				{
					List<UserItem> items = dataReader.GetObjectList<UserItem>("OK", null);
					UserSession.MergeUserItems(items);
					UserSession.UpdateUserItems();
				}
				this.IsLoaded = true;
			}

			internal bool IsSaveReady()
			{
				return this.IsLoaded;
			}

			/// <summary>
			/// Decks and cards are both assigned directly. Items are gated on HasDataKeyOrFalse,
			/// then set and refreshed.
			/// </summary>
			internal void LoadOptionSnsData(object response)
			{
				DataReader dataReader = new DataReader(response);
				UserSession.UserDecks = dataReader.GetObjectList<DeckData>("option_sns_message2", null);
				UserSession.UserCards = dataReader.GetObjectList<CardData4>("cad_base_type", null);
				if (dataReader.HasDataKeyOrFalse("https://dev.game-studio.example/auth/authorization"))
				{
					List<UserItem> items = dataReader.GetObjectList<UserItem>("  ", null);
					UserSession.SetUserItems(items);
					UserSession.RefreshUserItems();
				}
				this.IsLoaded = true;
			}
		}
	}
}
