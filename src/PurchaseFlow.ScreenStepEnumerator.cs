/*
 * Restores stored purchases through hand-written enumerator state machines. PurchaseEnumerator
 * raises the loading count, then reads stored item ids, sends the first item's purchase and yields
 * each step until the shared IsFromCache flag turns true. On a zero Api.ResultCode it loops back
 * to read the list again; otherwise, or once the list is empty, Finish lowers the loading count
 * and shows a dialog or runs FallbackAction. ScreenStepEnumerator lowers the count once and raises
 * OnFailed.
 */
using System;

using System.Collections;

using System.Collections.Generic;

using System.Diagnostics;
using Prime31;

public static partial class PurchaseFlow
{

	private sealed partial class AssetLoadIterator : IEnumerator, IDisposable, IEnumerator<object>
	{


		private sealed partial class LoadContext
		{
			internal void LoadPurchaseAndStore(object response)
			{
				ScreenManager.LoadingSubCount();

				// Stores the value at key "0.0" in the shared ResponseValue, which
				// PurchaseEnumerator passes to SendPurchase.
				PurchaseFlow.ResponseValue = new DataReader(response).GetValue<ulong>("0.0");

				PurchaseFlow.ApplyPurchase(this.AssetIndex, this.AssetPath);
			}
		}
	}





	private sealed class ScreenStepEnumerator : IEnumerator, IDisposable, IEnumerator<object>
	{
		internal object currentValue;

		internal bool isDisposed;

		internal int state;

		[DebuggerHidden]
		public ScreenStepEnumerator()
		{
		}

		[DebuggerHidden]
		public void Dispose()
		{
		}

		object IEnumerator<object>.Current
		{
			[DebuggerHidden]
			get
			{
				return this.currentValue;
			}
		}

		public bool MoveNext()
		{
			int state = this.state;
			// Setting -1 before acting makes any later MoveNext return false without running the
			// body again.
			this.state = -1;
			if (state == 0)
			{
				ScreenManager.LoadingSubCount();
				if (PurchaseFlow.OnFailed != null)
				{
					PurchaseFlow.OnFailed();
				}
			}
			return false;
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return this.currentValue;
			}
		}

		[DebuggerHidden]
		public void Reset()
		{
			throw new NotSupportedException();
		}
	}

	private sealed partial class PurchaseEnumerator : IEnumerator, IDisposable, IEnumerator<object>
	{
		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return this.CurrentValue;
			}
		}

		public bool MoveNext()
		{
			int state = this.State;
			this.State = -1;
			switch (state)
			{
			case 0:
				ScreenManager.LoadingAddCount();
				return this.YieldNext();
			case 1:
				this.ShowPopup = false;
				this.StoredItems = new ArrayList();
				// When storage isn't ready the list stays empty, so the flow ends at once and
				// ShowPopup makes Finish show the error dialog.
				if (PurchaseFlow.IsStorageReady())
				{
					DataStorage.ReadList(PurchaseFlow.ConfigPath, "*", ref this.StoredItems, false);
				}
				else
				{
					this.ShowPopup = true;
				}
				if (this.StoredItems.Count <= 0)
				{
					PurchaseFlow.FinishRestore();
					return this.Finish();
				}
				this.item = new PurchaseContext();
				// Cleared before sending, so WaitForResult keeps yielding until it becomes true
				// again.
				PurchaseFlow.IsFromCache = false;
				// Only index 0 is sent per pass; after a success, state 1 reads the list anew.
				this.item.ItemId = (string)this.StoredItems[0];
				this.FoundPurchase = PurchaseFlow.FindPurchase(this.item.ItemId);
				this.item.ProductId = string.Empty;
				this.Purchase = this.FoundPurchase as GooglePurchase;
				this.item.ProductId = this.Purchase.productId;
				PurchaseFlow.SendPurchase(this.Purchase, PurchaseFlow.ResponseValue, new Action<object>(this.item.OnPurchaseResult), new Func<IEnumerator>(PurchaseFlow.FailureRoutine));
				return this.WaitForResult();
			case 2:
				return this.WaitForResult();
			default:
				return false;
			}
		}

		private bool WaitForResult()
		{
			if (!PurchaseFlow.IsFromCache)
			{
				this.CurrentValue = null;
				if (!this.IsDisposed)
				{
					this.State = 2;
				}
				return true;
			}
			// Nonzero ends with the dialog; zero goes back to state 1 for the next item.
			if (Api.ResultCode != 0u)
			{
				this.ShowPopup = true;
				return this.Finish();
			}
			return this.YieldNext();
		}

		private bool YieldNext()
		{
			PurchaseFlow.IsPending = false;
			this.CurrentValue = null;
			if (!this.IsDisposed)
			{
				this.State = 1;
			}
			return true;
		}

		private bool Finish()
		{
			// Balances the LoadingAddCount from state 0.
			ScreenManager.LoadingSubCount();
			if (this.ShowPopup)
			{
				PurchaseFlow.ShowDialog(TextLocalizer.GetText("billing_error_title", "注意"), TextLocalizer.GetText("billing_purchase_error_message", "決済処理が完了できませんでした。\n時間をおいて再度、同額の「購入」ボタンをタップしてください。\n※決済処理再開による新たな課金は発生いたしません。"), this.ConfirmAction, null);
			}
			else if (this.FallbackAction != null)
			{
				this.FallbackAction();
			}
			this.State = -1;
			return false;
		}

		[DebuggerHidden]
		public void Dispose()
		{
			// Once set, YieldNext and WaitForResult no longer set a new state, so the next
			// MoveNext returns false.
			this.IsDisposed = true;
			this.State = -1;
		}
	}
}
