/*
 * Defines the card selection screen's action and mode enums, a single-step enumerator, and
 * predicate classes that test a card's id against stored uint ids. The matchers read their fields
 * at call time, so callers fill Holder, Index or AllowedIds before passing a method as a
 * predicate. Same-shaped methods differ only in whether they compare the APIBBMNFNDC value or the
 * result of ODBNHEMDKKG().
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public partial class CardSelectBase : CharaSelectBase
{
	private enum ViewAction
	{
		Sort = 0,
		SortOrder,
		Filter,
		SwitchDisp,
		Run,
		Leave,
		Album
	}

	/// <summary>
	/// Mode4 through Mode8 hold the same values as UnitList through CardTradeIdx, so they compare
	/// equal and cannot appear as separate switch cases alongside them.
	/// </summary>
	public enum CardSelectMode
	{
		UnitEdit = 0,
		CardStory = 1,
		SkinShip = 2,
		Mode3 = 3,
		UnitList = 4,
		UnitRemove = 5,
		CardJobChange = 6,
		CardTrade = 7,
		CardTradeIdx = 8,
		Mode4 = UnitList,
		Mode5 = UnitRemove,
		Mode6 = CardJobChange,
		Mode7 = CardTrade,
		Mode8 = CardTradeIdx
	}

	private sealed partial class OnceEnumerator : IDisposable, IEnumerator, IEnumerator<object>
	{
		/// <summary>
		/// From State 0 it clears CurrentValue, moves to State 1 unless disposed, and returns
		/// false; from State 1 or any other state it returns true, leaving State at -1.
		/// </summary>
		public bool MoveNext22()
		{
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			case 0u:
				CurrentValue = null;
				if (!IsDisposed)
				{
					State = 1;
				}
				return false;
			case 1u:
				State = -1;
				break;
			}
			return true;
		}

		/// <summary>
		/// Sets State to -1, not 0, so neither step method produces the single item again
		/// afterwards.
		/// </summary>
		public void Reset18()
		{
			IsDisposed = false;
			State = -1;
		}

		/// <summary>
		/// Yields one null item: from State 0 it returns true and moves to State 1 unless disposed;
		/// the next call returns false, as does any call in another state.
		/// </summary>
		public bool MoveNextInverted()
		{
			uint num = (uint)State;
			State = -1;
			switch (num)
			{
			case 0u:
				CurrentValue = null;
				if (!IsDisposed)
				{
					State = 1;
				}
				return true;
			case 1u:
				State = -1;
				break;
			}
			return false;
		}

		/// <summary>
		/// After this, State -1 makes both step methods take their default branch.
		/// </summary>
		[DebuggerHidden]
		public void Dispose()
		{
			IsDisposed = true;
			State = -1;
		}

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return CurrentValue;
			}
		}
	}

	private sealed class IdListHolder
	{
		internal List<uint> Ids;

		public IdListHolder()
			: base()
		{
		}
	}

	private sealed class IdMatcher
	{
		internal int Index;

		internal IdListHolder Holder;

		public IdMatcher()
			: base()
		{
		}

		/// <summary>
		/// Holder and its Ids must be set and Index must lie within Ids, otherwise the indexing
		/// throws; the id is read on each call, so a later Index change alters what this predicate
		/// matches.
		/// </summary>
		internal bool MatchesCurrentId(CardData4 card)
		{
			return card.ODBNHEMDKKG() == Holder.Ids[Index];
		}

		internal bool MatchesEntryId(CardData4 card)
		{
			return card.ODBNHEMDKKG() == Holder.Ids[Index];
		}

		internal bool MatchesNextId(CardData4 card)
		{
			return card.ODBNHEMDKKG() == Holder.Ids[Index];
		}

		internal bool MatchesTargetId(CardData4 card)
		{
			return card.APIBBMNFNDC == Holder.Ids[Index];
		}

		internal bool MatchesLeadId(CardData4 card)
		{
			return card.ODBNHEMDKKG() == Holder.Ids[Index];
		}

		internal bool MatchesIdProperty(CardData4 card)
		{
			return card.APIBBMNFNDC == Holder.Ids[Index];
		}

		internal bool MatchesTrailId(CardData4 card)
		{
			return card.ODBNHEMDKKG() == Holder.Ids[Index];
		}

		internal bool MatchesIdAtIndex(CardData4 card)
		{
			return card.ODBNHEMDKKG() == Holder.Ids[Index];
		}

		internal bool MatchesBaseId(CardData4 card)
		{
			return card.ODBNHEMDKKG() == Holder.Ids[Index];
		}

		internal bool MatchesStoredId(CardData4 card)
		{
			return card.APIBBMNFNDC == Holder.Ids[Index];
		}

		internal bool MatchesSelectedId(CardData4 card)
		{
			return card.APIBBMNFNDC == Holder.Ids[Index];
		}

		internal bool MatchesRootId(CardData4 card)
		{
			return card.APIBBMNFNDC == Holder.Ids[Index];
		}
	}

	private sealed class IdSetMatcher
	{
		internal uint[] AllowedIds;

		public IdSetMatcher()
			: base()
		{
		}

		/// <summary>
		/// Contains checks each element of the array; an empty array matches no card, and a null
		/// AllowedIds throws.
		/// </summary>
		internal bool IsAllowedByValueTwo(CardData4 card)
		{
			return AllowedIds.Contains(card.APIBBMNFNDC);
		}

		internal bool IsAllowedByCallFive(CardData4 card)
		{
			return AllowedIds.Contains(card.ODBNHEMDKKG());
		}

		internal bool IsAllowedByValueThree(CardData4 card)
		{
			return AllowedIds.Contains(card.APIBBMNFNDC);
		}

		internal bool IsAllowedByCallSix(CardData4 card)
		{
			return AllowedIds.Contains(card.ODBNHEMDKKG());
		}

		internal bool IsAllowedByValueAlt(CardData4 card)
		{
			return AllowedIds.Contains(card.APIBBMNFNDC);
		}

		internal bool IsAllowedByCallFour(CardData4 card)
		{
			return AllowedIds.Contains(card.ODBNHEMDKKG());
		}

		internal bool IsAllowedByCallThree(CardData4 card)
		{
			return AllowedIds.Contains(card.ODBNHEMDKKG());
		}

		internal bool IsAllowedByCallAlt(CardData4 card)
		{
			return AllowedIds.Contains(card.ODBNHEMDKKG());
		}

		internal bool IsAllowedByValue(CardData4 card)
		{
			return AllowedIds.Contains(card.APIBBMNFNDC);
		}

		internal bool IsAllowedByCall(CardData4 card)
		{
			return AllowedIds.Contains(card.ODBNHEMDKKG());
		}

		internal bool IsAllowedByCallTwo(CardData4 card)
		{
			return AllowedIds.Contains(card.ODBNHEMDKKG());
		}
	}
}
