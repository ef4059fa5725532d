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
}
