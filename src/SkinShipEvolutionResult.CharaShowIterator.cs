/*
 * Creates a standing story character under ParentTransform and yields a WaitWhile that holds the
 * caller until the character's pose callback has run. The callback and the wait predicate share
 * one CharaVisibility flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class SkinShipEvolutionResult : BaseMenu
{
	private sealed partial class CharaShowIterator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal uint CharaId;

		internal Transform ParentTransform;

		internal object CurrentYield;

		internal bool IsSynchronous;

		internal int State;

		private CharaVisibility display;

		public CharaShowIterator()
		{
		}

		object IEnumerator<object>.Current
		{
			get
			{
				return CurrentYield;
			}
		}

		object IEnumerator.Current
		{
			get
			{
				return CurrentYield;
			}
		}

		public bool MoveNext()
		{
			int state = State;
			// Clearing State first means any later MoveNext call, whether State is -1 or 1,
			// returns false, so the character is created at most once.
			State = -1;
			if (state != 0)
			{
				return false;
			}
			display = new CharaVisibility();
			display.IsPosed = false;
			StoryChara.Create(STAND_CHARA_CREATE_ROOT_NAME, CharaId, ParentTransform, display.ApplyStandPose24);
			// The predicate stays true until StoryChara.Create invokes ApplyStandPose24 on this
			// same display instance.
			CurrentYield = new WaitWhile(display.IsStandPoseClear12);
			if (!IsSynchronous)
			{
				State = 1;
			}
			return true;
		}

		public void Dispose()
		{
			IsSynchronous = true;
			// After Dispose, MoveNext returns false.
			State = -1;
		}

		public void Reset()
		{
			throw new NotSupportedException();
		}

		private sealed partial class CharaVisibility
		{
			internal bool IsPosed;
			internal void ApplyStandPose24(StoryChara chara) { IsPosed = true; }
			internal bool IsStandPoseClear12() { return !IsPosed; }
		}
	}
}
