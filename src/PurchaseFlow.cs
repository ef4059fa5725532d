/*
 * Runs a billing check as a coroutine, repeats it while the check asks for a retry, and on success
 * requests a settlement ID and then finishes the purchase. MoveNext builds a LoadContext on its
 * first call. Each pass starts RunBillingCheck with the context's SetLoadFlags09 as the callback,
 * then reads the flags that callback set on the next call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public static partial class PurchaseFlow
{
	private sealed partial class AssetLoadIterator : IEnumerator<object>, IEnumerator, IDisposable
	{
		public bool MoveNext()
		{
			int state = this.StepState;
			// Clearing the state first means any call after the iterator returns false hits the
			// default branch and stops.
			this.StepState = -1;
			switch (state)
			{
				case 0:
					context = new PurchaseFlow.AssetLoadIterator.LoadContext();
					context.Owner = this;
					context.AssetIndex = this.AssetIndex;
					context.AssetPath = this.AssetPath;
					context.LoadSucceeded = false;
					context.RetryRequested = false;
					break;
				case 1:
					ScreenManager.LoadingAddCount();
					if (context.LoadSucceeded)
					{
						PurchaseFlow.SendSettlementRequest(this.RequestId, new Action<object>(context.OnSettlementIdLoaded), new Func<IEnumerator>(PurchaseFlow.OnSettlementError), string.Empty, string.Empty);
						return false;
					}
					// Balances the LoadingAddCount above when no settlement request follows. On
					// success, OnSettlementIdLoaded does this instead.
					ScreenManager.LoadingSubCount();
					if (!context.RetryRequested)
					{
						PurchaseFlow.OnFailed();
						return false;
					}
					break;
				default:
					return false;
			}
			// Cleared before each new check, so a stale result from an earlier pass is never read
			// as success.
			context.LoadSucceeded = false;
			this.CurrentValue = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.RunBillingCheck(context.AssetIndex, new Action<bool, bool>(context.SetLoadFlags09)));
			// Once Dispose has set IsLooping, the state stays -1 and the next MoveNext ends the
			// sequence.
			if (!this.IsLooping)
			{
				this.StepState = 1;
			}
			return true;
		}

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return this.CurrentValue;
			}
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return this.CurrentValue;
			}
		}

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}

		[DebuggerHidden]
		public void Dispose() { this.IsLooping = true; this.StepState = -1; }

		internal Dictionary<string, int> AssetIndex;
		internal string AssetPath;
		internal ulong RequestId;
		internal int StepState;
		internal bool IsLooping;
		private object CurrentValue;
		private LoadContext context;

		private sealed partial class LoadContext
		{
			internal bool LoadSucceeded;

			internal bool RetryRequested;

			internal Dictionary<string, int> AssetIndex;

			internal string AssetPath;

			internal PurchaseFlow.AssetLoadIterator Owner;

			internal void SetLoadFlags09(bool succeeded, bool retry)
			{
				LoadSucceeded = succeeded;
				RetryRequested = retry;
			}

			internal void OnSettlementIdLoaded(object response)
			{
				ScreenManager.LoadingSubCount();
				DataReader reader = new DataReader(response);
				PurchaseFlow.SettlementId = reader.GetValue<ulong>("settlementID");
				PurchaseFlow.FinishPurchase(AssetIndex, AssetPath);
			}
		}
	}
}
