/*
 * Hand-written coroutine state machines that Unity can drive as IEnumerator. One fades the screen
 * out and then loads the download scene. One wraps an alert popup and passes the pressed button
 * index to a caller's handler. One starts a texture download on first use. Each forwards Current
 * from the work it runs, and none supports Reset.
 */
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
			// State is set to -1 before the switch, so any path that does not set it again ends
			// the sequence on the next call.
			int step = State;
			State = -1;
			switch (step)
			{
				case 0:
					// If the fade has already finished, the scene loads on this first call without
					// yielding.
					if (ScreenManager.CurrentState != ScreenManager.ScreenState.FinishFadeOut)
					{
						CurrentItem = ScreenManager.FadeOut(null);
						if (!Initialized)
						{
							// The next call reaches case 1 and loads the scene only when
							// Initialized is false; otherwise State stays -1 and the next call
							// returns false without loading.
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

		/// <summary>Holds the caller's button handler for the alert.</summary>
		private sealed class CallbackData
		{
			internal Action<int> OnConfirm;
			internal void OnButton(int index) { if (OnConfirm != null) OnConfirm(index); }
		}

		object IEnumerator<object>.Current { get { return CurrentItem; } }
		object IEnumerator.Current { get { return CurrentItem; } }

		/// <summary>Runs ShowAlertPopup (ConfirmLabel = title, CancelLabel = message, Title/Message = button names) until the alert closes.</summary>
		public bool MoveNext()
		{
			// Once Dispose has run, MoveNext returns false without advancing the popup.
			if (isDisposing) return false;
			if (state == 0)
			{
				// The handler is captured on the first step, so assigning OnConfirm afterwards
				// does not change the running alert.
				CallbackState = new CallbackData { OnConfirm = OnConfirm };
				body = SingletonMonoBehaviour<Api>.Instance.ShowAlertPopup(Title, Message, ConfirmLabel, CancelLabel, CallbackState.OnButton);
				state = 1;
			}
			bool running = body.MoveNext();
			CurrentItem = body.Current;
			if (!running) state = -1;
			return running;
		}
		private IEnumerator body;

		public void Reset() { throw new NotSupportedException(); }
		public void Dispose() { isDisposing = true; state = -1; }
	}

	/// <summary>Downloads a texture (below the texture base URL when FlagMasterLoad is set) and hands it to OnSuccess.</summary>
	private sealed class TextureDownloadState : IEnumerator
	{
		internal string Url;
		internal Action<Texture2D> OnSuccess;
		internal bool FlagMasterLoad;
		/// <summary>
		/// These setters only write the matching internal fields above.
		/// </summary>
		internal string JGNBGPBBLJF { set { Url = value; } }
		internal Action<Texture2D> BPJBJMGCPII { set { OnSuccess = value; } }
		internal bool PMNCHDPJIKN { set { FlagMasterLoad = value; } }
		private IEnumerator download;

		public object Current { get { return download == null ? null : download.Current; } }
		public bool MoveNext()
		{
			// The download coroutine is created on the first MoveNext, so Url, OnSuccess and
			// FlagMasterLoad must be set before then; until it exists, Current is null.
			if (download == null) download = SingletonMonoBehaviour<Api>.Instance.DownloadTexture(Url, OnSuccess, FlagMasterLoad);
			return download.MoveNext();
		}
		public void Reset() { throw new NotSupportedException(); }
	}

	/// <summary>Base URL of the downloadable textures (the CDN of the environment).</summary>
	public static string BFLKDBKCGLO() { return WebviewManager.CdnBaseUrl; }
}
