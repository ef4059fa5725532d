/*
 * Builds the card-selection screen's card list through hand-written iterator steps on
 * CardSelectFlow. Each Run/MoveNext method is one variant. On its first step it creates a fresh
 * CardSelectActions bound back to the flow. While the tutorial is not finished, it sends a request
 * and yields a WaitUntil until the response callback reports done. It then fills the owner's
 * editing and sorted card lists, applies a filter and decides NeedsTutorial, and hands one
 * CardSelectActions method to CreateCardList. The action methods restore scroll, fade in, and then
 * either drive the tutorial or open the break-away list depending on the owner's mode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using UnityEngine;

public partial class CardSelectBase : CharaSelectBase
{
	private sealed partial class CardSelectFlow : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Step function: state 0 sets up and possibly yields; state 1 resumes after the wait and
		/// builds the list; any other state, including -1, ends the iteration with false.
		/// </summary>
		public bool MoveNext21()
		{
			int state = State;
			// State is parked at -1 before dispatch so a re-entrant or late call finds no valid
			// state and returns false unless a branch below sets it again.
			State = -1;
			switch (state)
			{
			case 0:
				callbacks = new CardSelectActions();
				// The actions object needs a back-reference because its callbacks read Owner and
				// list state through Flow long after this step returns.
				callbacks.Flow = this;
				// Only while the tutorial has not ended does the flow wait on a server response;
				// otherwise it breaks out and builds the list in this same call without yielding.
				if (TutorialManager.IsNotEnded)
				{
					responder = new ResponseCallbacks();
					responder.IsLoaded = true;
					RequestKey = "skill_condition1";
					Api.SendDefaultRequest(RequestKey, null, responder.ApplyCharaNameAndEnemyId, null);
					// Current returns this WaitUntil, so a coroutine runner will poll
					// responder.IsSyncDone and call the step again only once it returns true.
					WaitOperation = new WaitUntil(responder.IsSyncDone);
					// If IsReady is already true, State stays -1, so the resumed call falls to the
					// default branch and returns false without building the list.
					if (!IsReady)
					{
						State = 1;
					}
					// Returning true yields control; the list-building code below runs on the next
					// call, with State 1.
					return true;
				}
				break;
			case 1:
				break;
			default:
				return false;
			}
			// A new list replaces any earlier one, so repeated runs never accumulate ids; entries
			// from index 0 of CLIECHNNEFM are not added because the loop starts at 1.
			Owner.m_EditingCardsAll = new List<uint>();
			for (int i = 1; i < UserSession.CLIECHNNEFM.Count; i++)
			{
				Owner.m_EditingCardsAll.AddRange(UserSession.CLIECHNNEFM[i].PNEGPCHANIA().ToArray());
			}
			// userCardList gets a sorted copy, while the filter below works on the separate list
			// from JOANNEMOMJI; both are read later by the tutorial check and by CreateCardList.
			Owner.userCardList = PopupCardSort.CreateSortedCopyByHp(UserSession.MFMKHNGIGBL);
			List<CardData4> cards = UserSession.JOANNEMOMJI();
			// The selector delegate is cached on first use so later runs reuse the same instance
			// instead of allocating a new one.
			if (idSelector == null)
			{
				idSelector = PJFNHHKGIJE;
			}
			// Each card is projected to an id through idSelector, the element filter is applied to
			// those ids, and the owner's Filtering receives the result.
			Owner.Filtering(PopupCardFilter.ApplyCardFilterForElement(cards.Select(idSelector).ToList()));
			// This variant leaves filtering uninitialised and select mode off; RunZeroKeySelect
			// and RunCardStorySelect set both to true.
			Owner.m_FilterInit = false;
			Owner.isSelectMode = false;
			// NeedsTutorial starts true and is cleared when any card in userCardList has
			// OCDJCFHEPJE equal to 0. The loop does not stop at the first match, but the outcome
			// is the same: for example, values 2, 0, 3 leave it false.
			callbacks.NeedsTutorial = true;
			if (Owner.m_Type == CardSelectMode.SkinShip && !TutorialManager.IsStepCompleted(TutorialManager.ProgressStepInfo.SkinshipSeparation))
			{
				for (int j = 0; j < Owner.userCardList.Count; j++)
				{
					if (Owner.userCardList[j].OCDJCFHEPJE == 0)
					{
						callbacks.NeedsTutorial = false;
					}
				}
			}
			// The list is built asynchronously; the passed callback runs afterwards and reads
			// NeedsTutorial and the owner's mode, so both must be set before this call.
			Owner.CreateCardList(callbacks.RestoreScrollThenShowBattleScreen);
			return false;
		}

		public void ResetUnsupported()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Returns the same object as Current, so whatever the last yielding step stored is what
		/// the runner waits on.
		/// </summary>
		private object GetWaitOperation()
		{
			return WaitOperation;
		}

		public void ResetUnsupportedB()
		{
			throw new NotSupportedException();
		}

		private object GetWaitOperationB()
		{
			return WaitOperation;
		}

		/// <summary>
		/// Maps a card to its APIBBMNFNDC value as the id used for filtering.
		/// </summary>
		private static uint GetCardId(CardData4 card)
		{
			return card.APIBBMNFNDC;
		}

		/// <summary>
		/// Null before the first yield; afterwards it holds the most recent WaitUntil even after
		/// iteration finishes.
		/// </summary>
		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return WaitOperation;
			}
		}

		private object GetWaitOperationC()
		{
			return WaitOperation;
		}

		/// <summary>
		/// Same shape as MoveNext21, but it sends through SendRequestSilently with
		/// ApplyMovieAndUnionId and sets IsLoaded to false. It sorts by get order, filters by army,
		/// and turns filter-init and select mode on. The tutorial check looks for OCDJCFHEPJE equal
		/// to 1 against the SkinshipAwaking second-progress step.
		/// </summary>
		public bool RunZeroKeySelect()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				callbacks = new CardSelectActions();
				callbacks.Flow = this;
				if (TutorialManager.IsNotEnded)
				{
					responder = new ResponseCallbacks();
					responder.IsLoaded = false;
					RequestKey = "0000000";
					Api.SendRequestSilently(RequestKey, null, responder.ApplyMovieAndUnionId, null);
					WaitOperation = new WaitUntil(responder.IsSyncDone);
					if (!IsReady)
					{
						State = 1;
					}
					return true;
				}
				break;
			case 1:
				break;
			default:
				return false;
			}
			Owner.m_EditingCardsAll = new List<uint>();
			for (int i = 1; i < UserSession.CLIECHNNEFM.Count; i++)
			{
				Owner.m_EditingCardsAll.AddRange(UserSession.CLIECHNNEFM[i].HMPHPPIMDGD().ToArray());
			}
			Owner.userCardList = PopupCardSort.CreateSortedCopyByGetOrder(UserSession.MFMKHNGIGBL);
			// Unlike MoveNext21, both the sorted copy and the filtered ids come from the same
			// MFMKHNGIGBL list here.
			List<CardData4> cards = UserSession.MFMKHNGIGBL;
			if (idSelector == null)
			{
				idSelector = PJFNHHKGIJE;
			}
			Owner.Filtering(PopupCardFilter.ApplyCardFilterForArmy(cards.Select(idSelector).ToList()));
			Owner.m_FilterInit = true;
			Owner.isSelectMode = true;
			callbacks.NeedsTutorial = true;
			if (Owner.m_Type == CardSelectMode.SkinShip && !TutorialManager.IsSeccondProgress(TutorialManager.ProgressStepInfo.SkinshipAwaking))
			{
				for (int j = 0; j < Owner.userCardList.Count; j++)
				{
					if (Owner.userCardList[j].OCDJCFHEPJE == 1)
					{
						callbacks.NeedsTutorial = false;
					}
				}
			}
			Owner.CreateCardList(callbacks.RestoreScrollThenShowMenuScreen);
			return false;
		}

		/// <summary>
		/// Card-story variant: it waits on IsGachaLoadDone after a plain Api.Request, and the
		/// completion callback is ShowCardListFade. The tutorial gate only applies when the owner's
		/// mode is CardStory.
		/// </summary>
		public bool RunCardStorySelect()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				callbacks = new CardSelectActions();
				callbacks.Flow = this;
				if (TutorialManager.IsNotEnded)
				{
					responder = new ResponseCallbacks();
					responder.IsLoaded = false;
					RequestKey = "targetUserId";
					// The casts pick the overload of Api.Request that takes a Hashtable and a
					// Func<IEnumerator>; both are passed as null.
					Api.Request(RequestKey, (Hashtable)null, new Action<object>(responder.LoadOptionSnsData), (Func<IEnumerator>)null);
					WaitOperation = new WaitUntil(responder.IsGachaLoadDone);
					if (!IsReady)
					{
						State = 1;
					}
					return true;
				}
				break;
			case 1:
				break;
			default:
				return false;
			}
			Owner.m_EditingCardsAll = new List<uint>();
			for (int i = 1; i < UserSession.CLIECHNNEFM.Count; i++)
			{
				Owner.m_EditingCardsAll.AddRange(UserSession.CLIECHNNEFM[i].HMPHPPIMDGD().ToArray());
			}
			Owner.userCardList = PopupCardSort.CreateSortedCopyByBushoAlt(UserSession.MFMKHNGIGBL);
			List<CardData4> cards = UserSession.MFMKHNGIGBL;
			if (idSelector == null)
			{
				// This variant caches BJIJIMGHFEA as its selector instead of PJFNHHKGIJE, so ids
				// come from a different projection.
				idSelector = BJIJIMGHFEA;
			}
			Owner.Filtering(PopupCardFilter.Filtering(cards.Select(idSelector).ToList()));
			Owner.m_FilterInit = true;
			Owner.isSelectMode = true;
			callbacks.NeedsTutorial = true;
			if (Owner.m_Type == CardSelectMode.CardStory && !TutorialManager.IsSeccondProgress(TutorialManager.ProgressStepInfo.SkinshipAwaking))
			{
				for (int j = 0; j < Owner.userCardList.Count; j++)
				{
					if (Owner.userCardList[j].OCDJCFHEPJE == 1)
					{
						callbacks.NeedsTutorial = false;
					}
				}
			}
			Owner.CreateCardList(callbacks.ShowCardListFade);
			return false;
		}

		private object GetWaitOperationD()
		{
			return WaitOperation;
		}

		[DebuggerHidden]
		public CardSelectFlow()
		{
		}

		private static uint GetCardIdAlt(CardData4 card)
		{
			return card.APIBBMNFNDC;
		}

		public void ResetUnsupportedC()
		{
			throw new NotSupportedException();
		}

		private object GetWaitOperationE()
		{
			return WaitOperation;
		}

		private object GetWaitOperationF()
		{
			return WaitOperation;
		}

		private static uint GetCardIdSecond(CardData4 card)
		{
			return card.APIBBMNFNDC;
		}

		private object GetWaitOperationG()
		{
			return WaitOperation;
		}

		/// <summary>
		/// Derives the key by calling ODBNHEMDKKG on the card rather than reading a stored field.
		/// </summary>
		private static uint GetCardKey(CardData4 card)
		{
			return card.ODBNHEMDKKG();
		}

		private object GetWaitOperationH()
		{
			return WaitOperation;
		}

		public void ResetUnsupportedD()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Raid-item variant: it waits on IsLoadComplete, builds both the sorted list and the
		/// filtered ids from JOANNEMOMJI, and turns filter-init and select mode off. NeedsTutorial
		/// is cleared by any card with OCDJCFHEPJE equal to 0.
		/// </summary>
		public bool RunRaidItemSelect()
		{
			int state = State;
			State = -1;
			switch (state)
			{
			case 0:
				callbacks = new CardSelectActions();
				callbacks.Flow = this;
				if (TutorialManager.IsNotEnded)
				{
					responder = new ResponseCallbacks();
					responder.IsLoaded = false;
					RequestKey = "raid_item_type";
					Api.Request(RequestKey, (Hashtable)null, new Action<object>(responder.LoadFriendSearchData), (Func<IEnumerator>)null);
					WaitOperation = new WaitUntil(responder.IsLoadComplete);
					if (!IsReady)
					{
						State = 1;
					}
					return true;
				}
				break;
			case 1:
				break;
			default:
				return false;
			}
			Owner.m_EditingCardsAll = new List<uint>();
			for (int i = 1; i < UserSession.CLIECHNNEFM.Count; i++)
			{
				Owner.m_EditingCardsAll.AddRange(UserSession.CLIECHNNEFM[i].JOOIDIHIKIP().ToArray());
			}
			Owner.userCardList = PopupCardSort.AEBAGCLJEFF(UserSession.JOANNEMOMJI());
			List<CardData4> cards = UserSession.JOANNEMOMJI();
			if (idSelector == null)
			{
				idSelector = LKFKBLMLCNE;
			}
			Owner.Filtering(PopupCardFilter.Filtering(cards.Select(idSelector).ToList()));
			Owner.m_FilterInit = false;
			Owner.isSelectMode = false;
			callbacks.NeedsTutorial = true;
			if (Owner.m_Type == CardSelectMode.SkinShip && !TutorialManager.IsStepCompleted(TutorialManager.ProgressStepInfo.SkinshipAwaking))
			{
				for (int j = 0; j < Owner.userCardList.Count; j++)
				{
					if (Owner.userCardList[j].OCDJCFHEPJE == 0)
					{
						callbacks.NeedsTutorial = false;
					}
				}
			}
			Owner.CreateCardList(callbacks.ShowCardListFadeAlt);
			return false;
		}

		private static uint GetCardKeySecond(CardData4 card)
		{
			return card.ODBNHEMDKKG();
		}

		private object GetWaitOperationI()
		{
			return WaitOperation;
		}

		private object GetWaitOperationJ()
		{
			return WaitOperation;
		}

		/// <summary>
		/// Rewinding is not supported; a fresh CardSelectFlow must be created to run again.
		/// </summary>
		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Setting State to -1 makes every later step return false, and clearing IsReady lets a
		/// later resumed step build the list instead of ending early.
		/// </summary>
		public void Dispose17()
		{
			IsReady = false;
			State = -1;
		}

		private sealed partial class CardSelectActions
		{
			/// <summary>
			/// Set by the run step before CreateCardList. True means the second-run tutorial should
			/// be shown instead of going straight to the break-away list.
			/// </summary>
			internal bool NeedsTutorial;

			/// <summary>
			/// Back-reference used to reach Owner; every handler dereferences it, so it must be
			/// assigned before any callback fires.
			/// </summary>
			internal CardSelectFlow Flow;

			/// <summary>
			/// Passes false to the scroll wrapper if the list exists, then acts only in SkinShip
			/// mode. While the tutorial runs it hands item 1 to the tutorial; otherwise it either
			/// starts the separation tutorial or opens the break-away list.
			/// </summary>
			internal void OnScrollDisableSkinship()
			{
				if (Flow.Owner.m_CardList != null)
				{
					Flow.Owner.m_CardList.GetScrollRectSe.JIEFKPHBEKI(false);
				}
				if (Flow.Owner.m_Type == CardSelectMode.SkinShip)
				{
					if (TutorialManager.IsNotEnded)
					{
						// Index 1 assumes the list holds at least two items. Clearing the
						// long-click callback keeps the tutorial target from opening its
						// long-press action.
						CardGridItem cardGridItem = Flow.Owner.m_CardList.GetItemList()[1];
						cardGridItem.SetOnLongClickCallback(null);
						TutorialManager.ProcessTutorialMessage(new object[] { cardGridItem.normalObj });
					}
					else if (NeedsTutorial)
					{
						// ClosePopupForMode4 runs when that tutorial step completes, so the
						// break-away list is opened from there rather than here.
						TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.SkinshipSeparation, ClosePopupForMode4);
					}
					else
					{
						Flow.Owner.PopupBreakAwayList();
						// Locks the back key while the break-away list is open; some handlers
						// below pass false instead.
						InputManager.BackKeyEventLock(true);
					}
				}
			}

			/// <summary>
			/// Tutorial-completion callbacks open the break-away list only if the owner is still in
			/// the matching mode, so a mode change during the tutorial suppresses it.
			/// </summary>
			internal void BreakAwayForType4()
			{
				if (Flow.Owner.m_Type == CardSelectMode.UnitList)
				{
					Flow.Owner.PopupBreakAwayList();
				}
			}

			internal void BreakAwayForType5()
			{
				if (Flow.Owner.m_Type == CardSelectMode.UnitRemove)
				{
					Flow.Owner.PopupBreakAwayList();
				}
			}

			/// <summary>
			/// Restores the saved horizontal scroll position before the fade so the list reappears
			/// where the user left it. OnScrollDisableType3 runs after the fade-in.
			/// </summary>
			internal void ShowCardListFade()
			{
				Flow.Owner.m_CardList.GetItemListCreator.BGDOHJAELOC().horizontalNormalizedPosition = Flow.Owner.m_HorizontalScrollValue;
				ScreenManager.FadeIn(OnScrollDisableType3);
			}

			internal void BreakAwayForUnitEdit()
			{
				if (Flow.Owner.m_Type == CardSelectMode.UnitEdit)
				{
					Flow.Owner.PopupBreakAwayList();
				}
			}

			/// <summary>
			/// Same restore step, but it uses CNFJBAGPJMD for the scroll view and KJFDAJEEMFJ for
			/// the transition, continuing to CardStoryTutorialStep.
			/// </summary>
			internal void ShowCardListFadeAlt()
			{
				Flow.Owner.m_CardList.GetItemListCreator.CNFJBAGPJMD().horizontalNormalizedPosition = Flow.Owner.m_HorizontalScrollValue;
				ScreenManager.KJFDAJEEMFJ(CardStoryTutorialStep);
			}

			/// <summary>
			/// Mirror of OnScrollDisableSkinship that passes true, targets item 0 and the awaking
			/// step, and continues with ClosePopupForMode7.
			/// </summary>
			internal void OnScrollEnableSkinship()
			{
				if (Flow.Owner.m_CardList != null)
				{
					Flow.Owner.m_CardList.GetScrollRectSe.PEHODLDOIEA(true);
				}
				if (Flow.Owner.m_Type == CardSelectMode.SkinShip)
				{
					if (TutorialManager.IsNotEnded)
					{
						CardGridItem cardGridItem = Flow.Owner.m_CardList.GetItemList()[0];
						cardGridItem.SetOnLongClickCallback(null);
						TutorialManager.ProcessTutorialEvent(new object[] { cardGridItem.normalObj });
					}
					else if (NeedsTutorial)
					{
						TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.SkinshipAwaking, ClosePopupForMode7);
					}
					else
					{
						Flow.Owner.PopupBreakAwayList();
						InputManager.BackKeyEventLock(true);
					}
				}
			}

			internal void BreakAwayForSkinShip()
			{
				if (Flow.Owner.m_Type == CardSelectMode.SkinShip)
				{
					Flow.Owner.PopupBreakAwayList();
				}
			}

			/// <summary>
			/// Card-job-change handler; when its tutorial finishes, BreakAwayForType6 opens the
			/// list only if the mode is still CardJobChange.
			/// </summary>
			internal void OnScrollEnableType6()
			{
				if (Flow.Owner.m_CardList != null)
				{
					Flow.Owner.m_CardList.GetScrollRectSe.JIEFKPHBEKI(true);
				}
				if (Flow.Owner.m_Type == CardSelectMode.CardJobChange)
				{
					if (TutorialManager.IsNotEnded)
					{
						CardGridItem cardGridItem = Flow.Owner.m_CardList.GetItemList()[0];
						cardGridItem.SetOnLongClickCallback(null);
						TutorialManager.TutorialProcessRun(new object[] { cardGridItem.normalObj });
					}
					else if (NeedsTutorial)
					{
						TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.SkinshipAwaking, BreakAwayForType6);
					}
					else
					{
						Flow.Owner.PopupBreakAwayList();
						InputManager.BackKeyEventLock(true);
					}
				}
			}

			/// <summary>
			/// Card-story handler: targets item 0 during the tutorial. Its direct path passes false
			/// to BackKeyEventLock rather than true.
			/// </summary>
			internal void OnScrollDisableCardStory()
			{
				if (Flow.Owner.m_CardList != null)
				{
					Flow.Owner.m_CardList.GetScrollRectSe.HMDNMMPOPKK(false);
				}
				if (Flow.Owner.m_Type == CardSelectMode.CardStory)
				{
					if (TutorialManager.IsNotEnded)
					{
						CardGridItem cardGridItem = Flow.Owner.m_CardList.GetItemList()[0];
						cardGridItem.SetOnLongClickCallback(null);
						TutorialManager.TutorialProcessRun(new object[] { cardGridItem.normalObj });
					}
					else if (NeedsTutorial)
					{
						TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.SkinshipSeparation, ClosePopupForCardStory);
					}
					else
					{
						Flow.Owner.PopupBreakAwayList();
						InputManager.BackKeyEventLock(false);
					}
				}
			}

			internal void OnScrollDisableType8()
			{
				if (Flow.Owner.m_CardList != null)
				{
					Flow.Owner.m_CardList.GetScrollRectSe.POJBGHPGCFJ(false);
				}
				// Trade-index handler; targets item 1 and, when no tutorial is needed, leaves the
				// back key unlocked.
				if (Flow.Owner.m_Type == CardSelectMode.CardTradeIdx)
				{
					if (TutorialManager.IsNotEnded)
					{
						CardGridItem cardGridItem = Flow.Owner.m_CardList.GetItemList()[1];
						cardGridItem.SetOnLongClickCallback(null);
						TutorialManager.ProcessTutorialEvent(new object[] { cardGridItem.normalObj });
					}
					else if (NeedsTutorial)
					{
						TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.SkinshipSeparation, ClosePopupForMode7Exit);
					}
					else
					{
						Flow.Owner.PopupBreakAwayList();
						InputManager.BackKeyEventLock(false);
					}
				}
			}

			/// <summary>
			/// Restores scroll through GetScrollRectEx, then continues after the fade with
			/// EnableScrollAndRunSkinShipTutorial.
			/// </summary>
			internal void ShowCardListFadeOnce()
			{
				Flow.Owner.m_CardList.GetItemListCreator.GetScrollRectEx().horizontalNormalizedPosition = Flow.Owner.m_HorizontalScrollValue;
				ScreenManager.FadeIn(EnableScrollAndRunSkinShipTutorial);
			}

			internal void OnScrollEnableType7()
			{
				if (Flow.Owner.m_CardList != null)
				{
					Flow.Owner.m_CardList.GetScrollRectSe.BAEKNJJGBHE(true);
				}
				if (Flow.Owner.m_Type == CardSelectMode.CardTrade)
				{
					if (TutorialManager.IsNotEnded)
					{
						CardGridItem cardGridItem = Flow.Owner.m_CardList.GetItemList()[0];
						cardGridItem.SetOnLongClickCallback(null);
						TutorialManager.ProcessTutorialMessage(new object[] { cardGridItem.normalObj });
					}
					else if (NeedsTutorial)
					{
						TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.SkinshipAwaking, ClosePopupForMode8);
					}
					else
					{
						Flow.Owner.PopupBreakAwayList();
						InputManager.BackKeyEventLock(false);
					}
				}
			}

			/// <summary>
			/// Trade handler for the separation step, targeting item 1; its tutorial completion
			/// goes to ClosePopupForSkinShip.
			/// </summary>
			internal void OnScrollDisableType7()
			{
				if (Flow.Owner.m_CardList != null)
				{
					Flow.Owner.m_CardList.GetScrollRectSe.AMNHDCCFGGE(false);
				}
				if (Flow.Owner.m_Type == CardSelectMode.CardTrade)
				{
					if (TutorialManager.IsNotEnded)
					{
						CardGridItem cardGridItem = Flow.Owner.m_CardList.GetItemList()[1];
						cardGridItem.SetOnLongClickCallback(null);
						TutorialManager.ProcessTutorialMessage(new object[] { cardGridItem.normalObj });
					}
					else if (NeedsTutorial)
					{
						TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.SkinshipSeparation, ClosePopupForSkinShip);
					}
					else
					{
						Flow.Owner.PopupBreakAwayList();
						InputManager.BackKeyEventLock(true);
					}
				}
			}

			internal void OnScrollDisableType8Alt()
			{
				if (Flow.Owner.m_CardList != null)
				{
					Flow.Owner.m_CardList.GetScrollRectSe.GCCNAEJDEEG(false);
				}
				if (Flow.Owner.m_Type == CardSelectMode.CardTradeIdx)
				{
					if (TutorialManager.IsNotEnded)
					{
						CardGridItem cardGridItem = Flow.Owner.m_CardList.GetItemList()[1];
						cardGridItem.SetOnLongClickCallback(null);
						TutorialManager.ProcessTutorialEvent(new object[] { cardGridItem.normalObj });
					}
					else if (NeedsTutorial)
					{
						TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.SkinshipSeparation, ClosePopupForMode3);
					}
					else
					{
						Flow.Owner.PopupBreakAwayList();
						InputManager.BackKeyEventLock(true);
					}
				}
			}

			internal void BreakAwayForCardStory()
			{
				if (Flow.Owner.m_Type == CardSelectMode.CardStory)
				{
					Flow.Owner.PopupBreakAwayList();
				}
			}

			/// <summary>
			/// Both of these restore scroll through CNFJBAGPJMD. This one fades in to the
			/// trade-index handler, while ShowCardListFadeBack uses KJFDAJEEMFJ.
			/// </summary>
			internal void ShowCardListFadeCardOnly()
			{
				Flow.Owner.m_CardList.GetItemListCreator.CNFJBAGPJMD().horizontalNormalizedPosition = Flow.Owner.m_HorizontalScrollValue;
				ScreenManager.FadeIn(OnScrollDisableType8);
			}

			internal void ShowCardListFadeBack()
			{
				Flow.Owner.m_CardList.GetItemListCreator.CNFJBAGPJMD().horizontalNormalizedPosition = Flow.Owner.m_HorizontalScrollValue;
				ScreenManager.KJFDAJEEMFJ(EnableScrollAndRunCardStoryTutorial);
			}

			internal void BreakAwayForType6()
			{
				if (Flow.Owner.m_Type == CardSelectMode.CardJobChange)
				{
					Flow.Owner.PopupBreakAwayList();
				}
			}

			/// <summary>
			/// The default skin-ship continuation after ShowCardListFade; BreakAwayForSkinShip
			/// re-checks the mode once the separation tutorial closes.
			/// </summary>
			internal void OnScrollDisableType3()
			{
				if (Flow.Owner.m_CardList != null)
				{
					Flow.Owner.m_CardList.GetScrollRectSe.HMDNMMPOPKK(false);
				}
				if (Flow.Owner.m_Type == CardSelectMode.SkinShip)
				{
					if (TutorialManager.IsNotEnded)
					{
						CardGridItem cardGridItem = Flow.Owner.m_CardList.GetItemList()[1];
						cardGridItem.SetOnLongClickCallback(null);
						TutorialManager.ProcessTutorialMessage(new object[] { cardGridItem.normalObj });
					}
					else if (NeedsTutorial)
					{
						TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.SkinshipSeparation, BreakAwayForSkinShip);
					}
					else
					{
						Flow.Owner.PopupBreakAwayList();
						InputManager.BackKeyEventLock(true);
					}
				}
			}

			/// <summary>
			/// Trade-mode handler that shares ClosePopupForCardStory as its tutorial callback; that
			/// callback's own mode check decides whether the list opens.
			/// </summary>
			internal void OnScrollEnableType7Alt()
			{
				if (Flow.Owner.m_CardList != null)
				{
					Flow.Owner.m_CardList.GetScrollRectSe.PEHODLDOIEA(false);
				}
				if (Flow.Owner.m_Type == CardSelectMode.CardTrade)
				{
					if (TutorialManager.IsNotEnded)
					{
						CardGridItem cardGridItem = Flow.Owner.m_CardList.GetItemList()[1];
						cardGridItem.SetOnLongClickCallback(null);
						TutorialManager.TutorialProcessRun(new object[] { cardGridItem.normalObj });
					}
					else if (NeedsTutorial)
					{
						TutorialManager.SeccondTutorialRun(TutorialManager.ProgressStepInfo.SkinshipSeparation, ClosePopupForCardStory);
					}
					else
					{
						Flow.Owner.PopupBreakAwayList();
						InputManager.BackKeyEventLock(true);
					}
				}
			}
		}
	}
}
