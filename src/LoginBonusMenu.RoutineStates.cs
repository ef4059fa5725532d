using System.Collections.Generic;
using System;
using System.Collections;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;

public partial class LoginBonusMenu : BaseMenu {
	private sealed partial class RequestState : IEnumerator, IDisposable, IEnumerator<object> {
		internal string popupTitle;
		internal LoadedSettings rewardDay;
		internal string rewardCaption;
		internal LoginBonusMenu menu;
		private object current;
		private int state;
		private bool disposed;

		[DebuggerHidden]
		public void Dispose()
		{
			disposed = true;
			state = -1;
		}

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		[DebuggerHidden]
		public RequestState()
		{
		}
		
		public bool MoveNext()
		{
			uint currentState = (uint)state;
			// Marking the step finished before dispatch makes any unknown or finished state return
			// false.
			state = -1;
			switch (currentState)
			{
			case 0u:
				current = PopupManager.ShowPopupLoginReward(popupTitle, rewardDay, rewardCaption).WaitClose();
				// After disposal the state stays -1, so the next MoveNext ends without setting
				// isReady.
				if (!disposed)
				{
					state = 1;
				}
				return true;
			case 1u:
				menu.isReady = true;
				state = -1;
				break;
			}
			return false;
		}

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get { return current; }
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get { return current; }
		}
	}

	// The callbacks the requests and loads are given under these names.
	private void DCOKFFAOALA(object response) { HandleMainMenuResponse(response); }
	private void BOICFIAAFEJ(object response) { HandleMainMenuResponse(response); }
	private IEnumerator KCKFLABBGLB() { return OnRequestFailed(); }
	private void cua(ulong id, ResourceHandle handle, Sprite sprite) { OnIconLoaded(id, handle, sprite); }
	private IEnumerator FKBCAHGKLGD(List<MasterDataRecord2> items, Difficulty difficulty) { return ShowItemListA(items, difficulty); }

	/// <summary>
	/// The routine states are the menu's coroutines packed as objects: on the first step each runs
	/// its coroutine with the values stored in it.
	/// </summary>
	private abstract class RoutineBody : IEnumerator
	{
		private IEnumerator body;
		protected abstract IEnumerator Create();
		public object Current { get { return body == null ? null : body.Current; } }
		public bool MoveNext() { if (body == null) { body = Create(); } return body.MoveNext(); }
		public void Reset() { throw new NotSupportedException(); }
	}

	/// <summary>Shows one board and plays its bonus: runs ShowLoginBonus.</summary>
	private sealed class BonusSequenceIterator : RoutineBody
	{
		internal MasterDataRecord2 Schedule;
		internal Difficulty ViewContext;
		internal LoginBonusMenu Owner;
		protected override IEnumerator Create() { return Owner.ShowLoginBonus(Schedule, ViewContext); }
	}

	/// <summary>Shows the character letter: runs ShowLetter.</summary>
	private sealed class IconLoadState : RoutineBody
	{
		internal Sprite letterSprite;
		internal LoginBonusMenu menu;
		protected override IEnumerator Create() { return menu.ShowLetter(letterSprite); }
	}

	/// <summary>
	/// Walks the bonus lists of one kind in order: builds each one's board, waits for its loads,
	/// then plays its bonus.
	/// </summary>
	private sealed class ItemListState : RoutineBody
	{
		internal List<MasterDataRecord2> Items;
		internal Difficulty Handler;
		internal LoginBonusMenu Owner;
		protected override IEnumerator Create() { return Run(); }
		private IEnumerator Run()
		{
			if (Items == null) yield break;
			foreach (MasterDataRecord2 record in Items)
			{
				yield return Owner.LoadGroup(record, Handler);
				yield return Owner.StartCoroutine(Owner.ShowLoginBonus(record, Handler));
			}
		}
	}

	/// <summary>
	/// Counts the loads a new board waits for; each load's callback counts one down, and the
	/// background texture's callback also puts it on the background image.
	/// </summary>
	private sealed class BackgroundSpriteState
	{
		internal LoginBonusMenu Owner;
		internal int PendingStepCount;
		internal void Advance2() { PendingStepCount--; }
		internal void Advance4() { Advance2(); }
		internal void Advance10() { Advance2(); }
		internal void AdvanceStep06() { Advance2(); }
		internal void AdvanceStep10() { Advance2(); }
		internal void AdvanceStep12() { Advance2(); }
		internal void ShowBackground1(Texture2D texture)
		{
			PendingStepCount--;
			Owner.m_BGImage.sprite = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
		}
		internal void ShowBackground5(Texture2D texture) { ShowBackground1(texture); }
		internal void ShowBackground10(Texture2D texture) { ShowBackground1(texture); }
		internal void SetBackgroundRect0x0(Texture2D texture) { ShowBackground1(texture); }
		internal void SetBackgroundRect105x1276(Texture2D texture) { ShowBackground1(texture); }
		internal void SetBackgroundRect502x460(Texture2D texture) { ShowBackground1(texture); }
		internal bool HasPendingStep03() { return PendingStepCount > 0; }
		internal bool HasPendingStep05() { return HasPendingStep03(); }
		internal bool HasRemaining1() { return HasPendingStep03(); }
		internal bool HasRemaining4() { return HasPendingStep03(); }
		internal bool HasRemaining7() { return HasPendingStep03(); }
		internal bool CanAdvanceTwice10() { return HasPendingStep03(); }
	}
}
