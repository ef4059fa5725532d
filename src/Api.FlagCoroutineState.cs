/*
 * Two hand-built iterators that Unity runs as coroutines on the Api singleton. FlagCoroutineState
 * shows a connection-error dialog with a retry button, waits for it to finish, then optionally
 * raises the loading count. ApiRoutine copies popup settings from a request payload into a
 * CallbackState and, when Mode is nonzero, shows a dialog that reports its result to that state;
 * afterwards it calls OnComplete if IsSuccess is still true. Both use State 0 to start, 1 to
 * resume after the yielded dialog, and -1 for finished.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class Api : SingletonMonoBehaviour<Api>
{
	private sealed partial class FlagCoroutineState : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal bool ShowLoading;
		internal Api Owner;
		internal object Current;
		internal bool CompletedSynchronously;
		internal int State;

		object IEnumerator.Current { get { return Current; } }
		public void Reset() { throw new NotSupportedException(); }
		/// <summary>
		/// Setting the flag keeps State at -1 on a later yield, so the iterator then ends.
		/// </summary>
		public void Dispose() { CompletedSynchronously = true; State = -1; }

		object IEnumerator<object>.Current
		{
			get
			{
				return Current;
			}
		}

		public bool MoveNext()
		{
			int state = State;
			// State is reset before dispatch, so any value other than 0 or 1 simply ends the
			// iteration.
			State = -1;
			switch (state)
			{
				case 0:
					Current = Owner.StartCoroutine(Owner.ShowDialogCoroutine(AlertTitle, ConnectErrorText, null, ConnectRetryTitle, string.Empty));
					if (!CompletedSynchronously)
					{
						State = 1;
					}
					return true;
				case 1:
					if (ShowLoading)
					{
						// This runs only when the iterator is resumed after the dialog coroutine
						// has finished.
						ScreenManager.LoadingAddCount();
					}
					State = -1;
					break;
			}
			return false;
		}
	}

	private sealed partial class ApiRoutine : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal object RequestPayload;
		internal DataReader RootData;
		internal DataReader Params;
		internal string Body;
		internal string Method;
		internal string ButtonText;
		internal string Path;
		internal ulong Mode;
		internal Func<IEnumerator> ContinuationFactory;
		internal Action OnComplete;
		internal Api Owner;
		internal object CoroutineHandle;
		internal bool CompletedSynchronously;
		internal int State;
		private CallbackState dialogState;

		object IEnumerator.Current { get { return CoroutineHandle; } }
		public void Reset() { throw new NotSupportedException(); }
		public void Dispose() { CompletedSynchronously = true; State = -1; }

		object IEnumerator<object>.Current
		{
			get
			{
				return CoroutineHandle;
			}
		}

		public bool MoveNext()
		{
			int state = State;
			State = -1;
			if (state == 0)
			{
				dialogState = new CallbackState();
				dialogState.Session = this;
				dialogState.SuccessContinuation = ContinuationFactory;
				dialogState.SceneCode = Mode;
				RootData = new DataReader(RequestPayload);
				Params = new DataReader(RootData.GetValue<object>("popupData"));
				Body = Params.GetValue<string>("message");
				dialogState.FallbackMessage = Params.GetValue<string>("leftBtnUrl");
				Method = Params.GetValue<string>("leftBtnName");
				dialogState.PrimaryMessage = Params.GetValue<string>("rightBtnUrl");
				ButtonText = Params.GetValue<string>("rightBtnName");
				dialogState.ErrorMessage = Params.GetValue<string>("applicationLayer");
				Path = string.Empty;
				if (Params.HasDataKey("title"))
				{
					// A present but null or empty title falls back to AlertTitle, just like a
					// missing key.
					Path = !string.IsNullOrEmpty(Params.GetValue<string>("title")) ? Params.GetValue<string>("title") : AlertTitle;
				}
				else
				{
					Path = AlertTitle;
				}
				// IsSuccess starts true, so OnComplete runs when no dialog is shown.
				dialogState.IsSuccess = true;
				// With Mode zero, no dialog is yielded and control falls through to the completion
				// check in this same call.
				if (dialogState.SceneCode != 0ul)
				{
					CoroutineHandle = Owner.StartCoroutine(Owner.ShowDialogCoroutine(Path, Body, new Action<int>(dialogState.HandleTitleResult), ButtonText, Method));
					if (!CompletedSynchronously)
					{
						State = 1;
					}
					return true;
				}
			}
			else if (state != 1)
			{
				return false;
			}

			if (dialogState.IsSuccess && OnComplete != null)
			{
				OnComplete();
			}
			return false;
		}
	}
}
