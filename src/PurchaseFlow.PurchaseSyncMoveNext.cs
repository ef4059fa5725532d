/*
 * Drives a two-step purchase sync coroutine: on the first advance it stores the purchases in a
 * fresh context, shows a billing popup whose callback lives on that context, and starts the
 * finish-purchase routine on the BillingManager singleton. It yields that routine's handle once,
 * and the second advance ends the sequence.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Prime31;

public static partial class PurchaseFlow
{
	private sealed partial class PurchaseSyncEnumerator : IEnumerator, IDisposable, IEnumerator<object>
	{
		public bool MoveNext()
		{
			// State is set to -1 before dispatch, so any unknown state, or an exception mid-step,
			// leaves the enumerator finished.
			int step = this.State;
			this.State = -1;
			switch (step)
			{
			case 0:
				this.StepState = new PurchaseFlow.PurchaseSyncEnumerator.PurchaseSyncContext();
				this.StepState.purchases = this.Purchases;
				PurchaseFlow.ShowBillingPopup(string.Empty, string.Empty, new Action(this.StepState.SyncFrom0Step00Variant3), null);
				BillingManager billingManager = SingletonMonoBehaviour<BillingManager>.Instance;
				// The static delegates are created on first use and reused on later runs.
				if (PurchaseFlow.PurchaseSyncEnumerator.CachedOnComplete == null)
				{
					PurchaseFlow.PurchaseSyncEnumerator.CachedOnComplete = new Action(PurchaseFlow.PurchaseSyncEnumerator.OnConsumeAllDone);
				}
				Action onComplete = PurchaseFlow.PurchaseSyncEnumerator.CachedOnComplete;
				if (PurchaseFlow.PurchaseSyncEnumerator.CachedOnFailure == null)
				{
					PurchaseFlow.PurchaseSyncEnumerator.CachedOnFailure = new Action(PurchaseFlow.PurchaseSyncEnumerator.OnRestoreStepD);
				}
				// The started coroutine becomes Current, so a Unity caller waits for it before
				// calling MoveNext again.
				this.CoroutineHandle = billingManager.StartCoroutine(PurchaseFlow.CreateFinishPurchaseRoutine(onComplete, PurchaseFlow.PurchaseSyncEnumerator.CachedOnFailure));
				// Dispose sets Finished. If that has happened, State stays -1 and the next
				// MoveNext returns false.
				if (!this.Finished)
				{
					this.State = 1;
				}
				return true;
			case 1:
				this.State = -1;
				break;
			}
			return false;
		}

		object IEnumerator<object>.Current
		{
			get
			{
				return this.CoroutineHandle;
			}
		}

		object IEnumerator.Current
		{
			get
			{
				return this.CoroutineHandle;
			}
		}

		public void Reset()
		{
			throw new NotSupportedException();
		}

		public void Dispose()
		{
			this.Finished = true;
			this.State = -1;
		}

		private static void OnConsumeAllDone()
		{
		}
	}
}
