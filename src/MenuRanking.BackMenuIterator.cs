/*
 * Handles going back from the ranking menu to a menu chosen by ranking type, edits a card list and
 * then signals completion, and provides an iterator over ranking entries. BackMenuIterator holds
 * the navigation arguments and the owning MenuRanking. Each of its methods looks up BACK_MENU by
 * the owner's m_Type and passes the arguments to UnitySceneManager.LoadMenu. IndexedCardClosure
 * reaches two Owner links up to edit m_List at ItemIndex, clears m_IsReInit, and then calls the
 * first-level owner's onComplete if it is set. CardLoadIterator keeps its current value in
 * CurrentItem and returns it through both Current properties; its reset methods throw, and its
 * dispose methods set State to -1.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
#pragma warning disable 219
#pragma warning disable 414
#pragma warning disable 168

public partial class MenuRanking : BaseMenu
{
	private sealed partial class CardListHandler
	{
		private sealed partial class RankingRequestClosure
		{
			private sealed partial class IndexedCardClosure
			{
				/// <summary>
				/// Removes the entry at ItemIndex from the list two Owner links up. It then clears
				/// that object's m_IsReInit before calling onComplete, so a callback that reads the
				/// flag already sees false. If onComplete is null, the list edit and the flag
				/// change are the only effects.
				/// </summary>
				internal void RemoveEntryAndNotify()
				{
					Owner.Owner.m_List.RemoveItem(ItemIndex);
					Owner.Owner.m_IsReInit = false;
					if (Owner.onComplete != null)
					{
						Owner.onComplete();
					}
				}

				/// <summary>
				/// Follows the same order as RemoveEntryAndNotify but calls DeleteItem instead of
				/// RemoveItem. ItemIndex is passed unchanged, so any range handling is left to
				/// DeleteItem.
				/// </summary>
				internal void DeleteEntryAndNotify()
				{
					Owner.Owner.m_List.DeleteItem(ItemIndex);
					Owner.Owner.m_IsReInit = false;
					if (Owner.onComplete != null)
					{
						Owner.onComplete();
					}
				}
			}
		}
	}

	/// <summary>
	/// Holds what a back navigation needs so the load can run later. MenuArguments and Owner must
	/// be set before any ReturnToPreviousMenu method runs, because each method reads both. All 44
	/// methods target the same BACK_MENU entry and differ only in the final bool given to LoadMenu.
	/// </summary>
	private sealed class BackMenuIterator
	{
		/// <summary>
		/// Passed as-is to LoadMenu; every ReturnToPreviousMenu method uses this same dictionary
		/// instance.
		/// </summary>
		internal Dictionary<string, object> MenuArguments;
		/// <summary>
		/// Supplies m_Type, whose integer value selects the BACK_MENU entry. Because m_Type is read
		/// at call time, changing it after setup changes the target menu.
		/// </summary>
		internal MenuRanking Owner;

		/// <summary>
		/// Passes true as the last argument. Methods 01, 04, 05, 06, 09, 12, 17, 18, 19, 21, 23,
		/// 24, 27, 28, 29, 31, 35, 36, 37, 39, 40, 41 and 44 pass true, and the other 21 pass
		/// false. For example, if m_Type converts to 2, BACK_MENU[2] is loaded with MenuArguments.
		/// </summary>
		internal void ReturnToPreviousMenu01()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, true);
		}

		/// <summary>
		/// Passes false as the last argument; otherwise it is identical to ReturnToPreviousMenu01.
		/// </summary>
		internal void ReturnToPreviousMenu02()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, false);
		}

		internal void ReturnToPreviousMenu03()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, false);
		}

		internal void ReturnToPreviousMenu04()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, true);
		}

		internal void ReturnToPreviousMenu05()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, true);
		}

		internal void ReturnToPreviousMenu06()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, true);
		}

		internal void ReturnToPreviousMenu07()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, false);
		}

		internal void ReturnToPreviousMenu08()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, false);
		}

		internal void ReturnToPreviousMenu09()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, true);
		}

		internal void ReturnToPreviousMenu10()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, false);
		}

		internal void ReturnToPreviousMenu11()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, false);
		}

		internal void ReturnToPreviousMenu12()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, true);
		}

		internal void ReturnToPreviousMenu13()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, false);
		}

		internal void ReturnToPreviousMenu14()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, false);
		}

		internal void ReturnToPreviousMenu15()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, false);
		}

		internal void ReturnToPreviousMenu16()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, false);
		}

		internal void ReturnToPreviousMenu17()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, true);
		}

		internal void ReturnToPreviousMenu18()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, true);
		}

		internal void ReturnToPreviousMenu19()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, true);
		}

		internal void ReturnToPreviousMenu20()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, false);
		}

		internal void ReturnToPreviousMenu21()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, true);
		}

		internal void ReturnToPreviousMenu22()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, false);
		}

		internal void ReturnToPreviousMenu23()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, true);
		}

		internal void ReturnToPreviousMenu24()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, true);
		}

		internal void ReturnToPreviousMenu25()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, false);
		}

		internal void ReturnToPreviousMenu26()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, false);
		}

		internal void ReturnToPreviousMenu27()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, true);
		}

		internal void ReturnToPreviousMenu28()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, true);
		}

		internal void ReturnToPreviousMenu29()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, true);
		}

		internal void ReturnToPreviousMenu30()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, false);
		}

		internal void ReturnToPreviousMenu31()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, true);
		}

		internal void ReturnToPreviousMenu32()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, false);
		}

		internal void ReturnToPreviousMenu33()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, false);
		}

		internal void ReturnToPreviousMenu34()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, false);
		}

		internal void ReturnToPreviousMenu35()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, true);
		}

		internal void ReturnToPreviousMenu36()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, true);
		}

		internal void ReturnToPreviousMenu37()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, true);
		}

		internal void ReturnToPreviousMenu38()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, false);
		}

		internal void ReturnToPreviousMenu39()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, true);
		}

		internal void ReturnToPreviousMenu40()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, true);
		}

		internal void ReturnToPreviousMenu41()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, true);
		}

		internal void ReturnToPreviousMenu42()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, false);
		}

		internal void ReturnToPreviousMenu43()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, false);
		}

		internal void ReturnToPreviousMenu44()
		{
			UnitySceneManager.LoadMenu(MenuRanking.BACK_MENU[(int)Owner.m_Type], MenuArguments, true);
		}
	}

	private sealed partial class CardLoadIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Holds the EventRaidRanking entries given to the iterator.
		/// </summary>
		internal List<EventRaidRanking> Cards;
		internal MenuRanking Owner;
		/// <summary>
		/// Returned by both Current properties and by every CurrentBoxedGetter method. Because its
		/// type is object, a value type stored here is boxed.
		/// </summary>
		internal object CurrentItem;
		/// <summary>
		/// Every DisposeAndReset method clears this flag, but Dispose61 sets it to true. So the two
		/// paths leave different values here, though both set State to -1.
		/// </summary>
		internal bool IsWaiting;
		/// <summary>
		/// Set to -1 by every DisposeAndReset method and by Dispose61.
		/// </summary>
		internal int State;
		private CardLoadIterator.CardsCapture cardsCapture;
		private CardLoadIterator.LoadContext indexState;

		/// <summary>
		/// Throws NotSupportedException, so the iterator cannot be rewound; to go over the cards
		/// again, create a new instance. ThrowOnReset02 through ThrowOnReset10 behave the same way.
		/// </summary>
		public void ThrowOnReset01()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Returns CurrentItem, the same value the two Current properties return;
		/// CurrentBoxedGetter02 through CurrentBoxedGetter14 are identical.
		/// </summary>
		private object CurrentBoxedGetter01()
		{
			return CurrentItem;
		}

		/// <summary>
		/// Clears IsWaiting and sets State to -1; DisposeAndReset02 through DisposeAndReset07 are
		/// identical.
		/// </summary>
		public void DisposeAndReset01()
		{
			IsWaiting = false;
			State = -1;
		}

		public void DisposeAndReset02()
		{
			IsWaiting = false;
			State = -1;
		}

		public void ThrowOnReset02()
		{
			throw new NotSupportedException();
		}

		public void ThrowOnReset03()
		{
			throw new NotSupportedException();
		}

		private object CurrentBoxedGetter02()
		{
			return CurrentItem;
		}

		private object CurrentBoxedGetter03()
		{
			return CurrentItem;
		}

		private object CurrentBoxedGetter04()
		{
			return CurrentItem;
		}

		public void ThrowOnReset04()
		{
			throw new NotSupportedException();
		}

		private object CurrentBoxedGetter05()
		{
			return CurrentItem;
		}

		private object CurrentBoxedGetter06()
		{
			return CurrentItem;
		}

		private object CurrentBoxedGetter07()
		{
			return CurrentItem;
		}

		public void DisposeAndReset03()
		{
			IsWaiting = false;
			State = -1;
		}

		public void DisposeAndReset04()
		{
			IsWaiting = false;
			State = -1;
		}

		private object CurrentBoxedGetter08()
		{
			return CurrentItem;
		}

		public void ThrowOnReset05()
		{
			throw new NotSupportedException();
		}

		private object CurrentBoxedGetter09()
		{
			return CurrentItem;
		}

		private object CurrentBoxedGetter10()
		{
			return CurrentItem;
		}

		public void ThrowOnReset06()
		{
			throw new NotSupportedException();
		}

		public void ThrowOnReset07()
		{
			throw new NotSupportedException();
		}

		public void ThrowOnReset08()
		{
			throw new NotSupportedException();
		}

		public void DisposeAndReset05()
		{
			IsWaiting = false;
			State = -1;
		}

		public void DisposeAndReset06()
		{
			IsWaiting = false;
			State = -1;
		}

		/// <summary>
		/// Explicit implementation for the non-generic interface; it returns CurrentItem without
		/// changing State or IsWaiting.
		/// </summary>
		object IEnumerator.Current
		{
			get
			{
				return CurrentItem;
			}
		}

		public void DisposeAndReset07()
		{
			IsWaiting = false;
			State = -1;
		}

		public void ThrowOnReset09()
		{
			throw new NotSupportedException();
		}

		private object CurrentBoxedGetter11()
		{
			return CurrentItem;
		}

		private object CurrentBoxedGetter12()
		{
			return CurrentItem;
		}

		private object CurrentBoxedGetter13()
		{
			return CurrentItem;
		}

		public void ThrowOnReset10()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Counterpart for the generic interface; it returns the same CurrentItem as the
		/// non-generic property.
		/// </summary>
		object IEnumerator<object>.Current
		{
			get
			{
				return CurrentItem;
			}
		}

		private object CurrentBoxedGetter14()
		{
			return CurrentItem;
		}

		/// <summary>
		/// Sets State to -1 like the DisposeAndReset methods, but sets IsWaiting to true instead of
		/// false.
		/// </summary>
		public void Dispose61()
		{
			IsWaiting = true;
			State = -1;
		}
	}
}
