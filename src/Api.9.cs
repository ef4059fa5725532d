using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Security.Cryptography;

public partial class Api : SingletonMonoBehaviour<Api>
{
	private sealed partial class EmptyCoroutineState : IEnumerator, IDisposable, IEnumerator<object>
	{
		[System.Diagnostics.DebuggerHidden]
		public EmptyCoroutineState()
		{
		}

		object IEnumerator<object>.Current
		{
			[System.Diagnostics.DebuggerHidden]
			get
			{
				return CurrentItem;
			}
		}

		public bool MoveNext()
		{
			// State is cleared to -1 before the switch, so a resume that never reassigns it ends
			// the routine on the next call.
			int step = State;
			State = -1;
			switch (step)
			{
				case 0:
					// If the fade-out has already finished, no frame is yielded and the scene
					// loads at once.
					if (ScreenManager.CurrentState != ScreenManager.ScreenState.FinishFadeOut)
					{
						CurrentItem = ScreenManager.FadeOut((Action)null);
						// After Dispose sets Initialized, State stays -1, so the next MoveNext
						// returns false without loading the scene.
						if (!Initialized)
						{
							State = 1;
						}
						return true;
					}
					break;
				// Resuming after the fade skips the check and always loads the download scene.
				case 1:
					break;
				default:
					return false;
			}
			UnitySceneManager.LoadScene(AppState.Download, null, true);
			return false;
		}

		[System.Diagnostics.DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		[System.Diagnostics.DebuggerHidden]
		public void Dispose()
		{
			Initialized = true;
			State = -1;
		}
	}

	private sealed partial class DialogState : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal List<string> Names;
		internal string Title;
		internal string Message;
		internal string ConfirmLabel;
		internal string CancelLabel;
		internal Action<int> OnConfirm;
		internal PopupAlert popup;
		internal object CurrentItem;
		internal bool isDisposing;
		internal int state;
		private CallbackData CallbackState;
	}
}
