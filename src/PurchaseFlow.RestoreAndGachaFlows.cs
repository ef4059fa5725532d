/*
 * Drives two resumable purchase flows, a save-data restore and a gacha execution, as hand-written
 * state machines over the shared fields of PurchaseEnumerator2. Each call reads State, sets it to
 * -1, and runs one step. Most steps start a coroutine on the BillingManager singleton, keep its
 * handle in CoroutineHandle, and store the next State unless RunsSynchronously is set. The helper
 * methods handle server-response dispatch, retry, receipt-verification waits and completion.
 * Context, BuyContext, CheckContext, Consume and ReceiptList are created in earlier steps and read
 * by later ones, so the steps must run in their intended order.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Prime31;

public static partial class PurchaseFlow {
	private sealed partial class PurchaseEnumerator2 : IEnumerator, IDisposable, IEnumerator<object> {

		/// <summary>
		/// Setting State to -1 before dispatch means any step that returns without assigning State
		/// leaves the machine at -1, which the default case treats as finished. With
		/// RunsSynchronously set, no step assigns State itself.
		/// </summary>
		public bool RestoreSaveData() {
			int step = State;
			State = -1;

			switch (step) {
			case 0:
				// The context created here is what later steps read: the server response lands in
				// Context.Response and Context.Callback is handed to FinishAborted and
				// RestoreFinish.
				Context = new PurchaseContext();
				Context.Owner = this;
				Context.Callback = OnComplete;
				// This count increment is matched by LoadingSubCount in RestoreFinish.
				ScreenManager.LoadingAddCount();
				CoroutineHandle = null;
				if (!RunsSynchronously) { State = 1; }
				return false;

			case 1:
				// The previous response and the abort flag are cleared before each status request,
				// so RestoreHandleResponse never sees stale data from an earlier retry pass.
				Context.Response = null;
				ResponseReady = true;
				IsAborted = false;
				CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(RequestPurchaseStatus(Context.SetHolder03, RetryStatusRequest));
				if (!RunsSynchronously) { State = 1; }
				return false;

			case 2:
				return RestoreHandleResponse();

			case 3:
				if (IsAborted) {
					FinishAborted(Context.Callback, true);
					return false;
				}
				// BuyContext is assigned only in the bulk-buy branch of RestoreHandleResponse, so
				// this step relies on that branch having run earlier in the same flow.
				if (BuyContext.FlagValue) {
					ScreenManager.LoadingReset();
					CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(WaitForResponse());
					if (!RunsSynchronously) { State = 3; }
					return false;
				}
				return RestoreRetry();

			case 4:
			case 5:
				return RestoreRetry();

			case 6:
				if (IsAborted) {
					FinishAborted(Context.Callback, true);
					return false;
				}
				// When no receipt check is needed, the flow ends successfully without touching
				// stored receipts.
				if (!NeedsReceiptCheck) { return RestoreFinish(); }
				CheckContext = new CheckState();
				CheckContext.Owner = this;
				CheckContext.FlagValue = true;
				CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(CheckPendingReceipts(ProductCounts, CheckContext.SetFlag28));
				if (!RunsSynchronously) { State = 0; }
				return false;

			case 7:
				if (!CheckContext.FlagValue) { return RestoreFinish(); }
				// A fresh list is made on each pass and filled from storage only when
				// HasStoredReceipts is true; an empty list ends the flow as a success.
				ReceiptList = new System.Collections.ArrayList();
				if (HasStoredReceipts()) {
					DataStorage.ReadList(ConfigPath, "ReadFile", ref ReceiptList, true);
				}
				if (ReceiptList.Count <= 0) { return RestoreFinish(); }
				Consume = new ConsumeClosure();
				Consume.Invoker = Context;
				IsFromCache = true;
				OriginalJson = string.Empty;
				Signature = string.Empty;
				Consume.OrderId = string.Empty;
				Consume.ProductId = string.Empty;
				Consume.ItemId = (string) ReceiptList[0];
				// The stored purchase found by item id supplies the originalJson and signature
				// that VerifyReceipt checks, and the product id kept on Consume.
				PurchaseObject = FindStoredPurchase(Consume.ItemId);
				Purchase = PurchaseObject as Prime31.GooglePurchase;
				OriginalJson = Purchase.originalJson;
				Signature = Purchase.signature;
				Consume.ProductId = Purchase.productId;
				// ResponseReady is reset before verification starts, so RestoreAwaitVerification
				// keeps waiting on WaitForResponse until it becomes true again.
				ResponseReady = false;
				Consume.Result = true;
				VerifyReceipt(0U, Consume.OnRestoreVerified, RetryVerification, OriginalJson, Signature);
				return RestoreAwaitVerification();

			case 8:
				return RestoreAwaitVerification();

			case 9:
				if (IsAborted) {
					FinishAborted(Context.Callback, true);
					return false;
				}
				return RestoreFinish();

			default:
				return false;
			}
		}

		/// <summary>
		/// Dispatches on the response kind. None ends the flow as aborted. Error clears the loading
		/// indicator and shows a dialog whose handler is Context.FinishCancelledAfterReceipt; no
		/// new State is set, so the machine stops here. IsSettlement cases that start no coroutine
		/// fall through to RestoreRetry.
		/// </summary>
		private bool RestoreHandleResponse() {
			if (IsAborted) {
				FinishAborted(Context.Callback, true);
				return false;
			}
			Status = Context.Response.GetKindSecond();
			switch (Status) {
			case GameResponse.ResponseKind.None:
				FinishAborted(Context.Callback, true);
				return false;
			case GameResponse.ResponseKind.Error:
				ScreenManager.LoadingClear();
				ShowErrorDialog(TextLocalizer.GetText("1.2.1", "セーブデータの復元"), TextLocalizer.GetText("billingNotSupportedEvent: ", "wave"), Context.FinishCancelledAfterReceipt, null);
				return false;
			case GameResponse.ResponseKind.IsSettlement:
				ActiveSettlementId = Context.Response.SettlementId;
				// In the bulk phase with Buy mode, a BuyContext is created with FlagValue true and
				// passed to QueryBulkPurchase through SetFlag19. Step 3 later reads that flag to
				// choose between waiting and retrying.
				if (Context.Response.Phase == GameResponse.PhaseKind.EdNpSelectPurBulk) {
					if (Context.Response.GetMode() == GameResponse.PurchaseMode.Buy) {
						BuyContext = new BuyContext2();
						BuyContext.Owner = this;
						BuyContext.Invoker = Context;
						BuyContext.FlagValue = true;
						CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(QueryBulkPurchase(ActiveSettlementId, ProductCounts, BuyContext.SetFlag19));
						if (!RunsSynchronously) { State = 4; }
						return false;
					}
					if (Context.Response.GetMode() == GameResponse.PurchaseMode.Settle) {
						// After a settle-mode completion, control still reaches RestoreRetry, so
						// the status request is issued again.
						CompleteSettlement(ActiveSettlementId, null, null);
					}
				} else if (Context.Response.GetMode() == GameResponse.PurchaseMode.Buy) {
					// Without stored receipts, RunPurchase is not started and the flow retries
					// instead.
					if (HasStoredReceipts()) {
						CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(RunPurchase());
						if (!RunsSynchronously) { State = 6; }
						return false;
					}
				} else if (Context.Response.Mode == GameResponse.PurchaseMode.IsSettlement) {
					CompleteSettlement(ActiveSettlementId, null, null);
				}
				break;
			}
			return RestoreRetry();
		}

		/// <summary>
		/// On abort, false is passed to FinishAborted. Otherwise the method waits through
		/// WaitBeforeRetry and then returns to step 1, which requests the status again.
		/// </summary>
		private bool RestoreRetry() {
			if (IsAborted) {
				FinishAborted(Context.Callback, false);
				return false;
			}
			CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(WaitBeforeRetry());
			if (!RunsSynchronously) { State = 1; }
			return false;
		}

		/// <summary>
		/// Once ResponseReady is set, the coroutine handle is dropped and the flow moves on. On
		/// abort, the flag given to FinishAborted equals Consume.Result: true gives true, false
		/// gives false. Otherwise it waits again through WaitForResponse.
		/// </summary>
		private bool RestoreAwaitVerification() {
			if (ResponseReady) {
				CoroutineHandle = null;
				if (!RunsSynchronously) { State = 3; }
				return false;
			}
			if (IsAborted) {
				bool e = true;
				if (!Consume.Result) { e = false; }
				FinishAborted(Context.Callback, e);
				return false;
			}
			CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(WaitForResponse());
			if (!RunsSynchronously) { State = 123; }
			return false;
		}

		/// <summary>
		/// Ends the restore by decrementing the loading count, reporting (true, true) to the
		/// callback if one is set, and parking State at -1.
		/// </summary>
		private bool RestoreFinish() {
			ScreenManager.LoadingSubCount();
			if (Context.Callback != null) {
				Context.Callback(true, true);
			}
			State = -1;
			return false;
		}

		/// <summary>
		/// Calling this always throws NotSupportedException, so the flow cannot be restarted
		/// through it.
		/// </summary>
		public void ResetRestoreFlow() {
			throw new NotSupportedException();
		}

		/// <summary>
		/// Follows the same step layout as RestoreSaveData. It differs in the loading calls, the
		/// holder passed to RequestPurchaseStatus, the abort flag values, the storage key, the
		/// receipt list index and the verification callback.
		/// </summary>
		public bool ExecuteGacha() {
			int step = State;
			State = -1;

			switch (step) {
			case 0:
				Context = new PurchaseContext();
				Context.Owner = this;
				Context.Callback = OnComplete;
				// The loading indicator started here is cleared with LoadingReset in GachaFinish
				// rather than through a count.
				ScreenManager.LoadingBegin();
				CoroutineHandle = null;
				if (!RunsSynchronously) { State = 0; }
				return false;

			case 1:
				Context.Response = null;
				ResponseReady = false;
				IsAborted = false;
				CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(RequestPurchaseStatus(Context.SetHolder14, RetryStatusRequest));
				if (!RunsSynchronously) { State = 8; }
				return false;

			case 2:
				return GachaHandleResponse();

			case 3:
				if (IsAborted) {
					FinishAborted(Context.Callback, false);
					return false;
				}
				if (BuyContext.FlagValue) {
					ScreenManager.LoadingClear();
					CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(WaitForResponse());
					if (!RunsSynchronously) { State = 3; }
					return false;
				}
				return GachaRetry();

			case 4:
			case 5:
				return GachaRetry();

			case 6:
				if (IsAborted) {
					FinishAborted(Context.Callback, false);
					return false;
				}
				if (!NeedsReceiptCheck) { return GachaFinish(); }
				CheckContext = new CheckState();
				CheckContext.Owner = this;
				CheckContext.FlagValue = false;
				// CheckContext.FlagValue starts false and is handed to CheckPendingReceipts via
				// SetFlag04. Step 7 reads it to decide whether stored receipts are processed.
				CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(CheckPendingReceipts(ProductCounts, CheckContext.SetFlag04));
				if (!RunsSynchronously) { State = 3; }
				return false;

			case 7:
				if (!CheckContext.FlagValue) { return GachaFinish(); }
				ReceiptList = new System.Collections.ArrayList();
				if (HasStoredReceipts()) {
					DataStorage.ReadList(ConfigPath, "userMaxLevel", ref ReceiptList, true);
				}
				if (ReceiptList.Count <= 0) { return GachaFinish(); }
				Consume = new ConsumeClosure();
				Consume.Invoker = Context;
				IsFromCache = true;
				OriginalJson = string.Empty;
				Signature = string.Empty;
				Consume.OrderId = string.Empty;
				Consume.ProductId = string.Empty;
				Consume.ItemId = (string) ReceiptList [1];
				PurchaseObject = FindStoredPurchase(Consume.ItemId);
				Purchase = PurchaseObject as Prime31.GooglePurchase;
				OriginalJson = Purchase.originalJson;
				Signature = Purchase.signature;
				Consume.ProductId = Purchase.productId;
				ResponseReady = true;
				Consume.Result = false;
				VerifyReceipt(0U, Consume.OnGachaVerified, RetryVerification, OriginalJson, Signature);
				return GachaAwaitVerification();

			case 8:
				return GachaAwaitVerification();

			case 9:
				if (IsAborted) {
					FinishAborted(Context.Callback, false);
					return false;
				}
				return GachaFinish();

			default:
				return false;
			}
		}

		/// <summary>
		/// Reads Response.Kind directly. Unlike the restore path, None falls through to GachaRetry.
		/// Error decrements the loading count and shows a dialog handled by
		/// Context.RunThenNotify09, leaving State at -1.
		/// </summary>
		private bool GachaHandleResponse() {
			if (IsAborted) {
				FinishAborted(Context.Callback, true);
				return false;
			}
			Status = Context.Response.Kind;
			switch (Status) {
			case GameResponse.ResponseKind.None:
				break;
			case GameResponse.ResponseKind.Error:
				ScreenManager.LoadingSubCount();
				ShowErrorDialog(TextLocalizer.GetText("coop_item_receive_notachieve", "paymentStoneCount"), TextLocalizer.GetText("name", "gacha/gachaExec"), Context.RunThenNotify09, null);
				return false;
			case GameResponse.ResponseKind.IsSettlement:
				ActiveSettlementId = Context.Response.SettlementId;
				if (Context.Response.GetPhaseExtraAlt() == GameResponse.PhaseKind.EdNpSelectPurBulk) {
					if (Context.Response.Mode == GameResponse.PurchaseMode.Buy) {
						BuyContext = new BuyContext2();
						BuyContext.Owner = this;
						BuyContext.Invoker = Context;
						BuyContext.FlagValue = false;
						// BuyContext.FlagValue starts false here and is set through SetFlag05.
						// Step 3 then waits while it is true and retries otherwise.
						CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(QueryBulkPurchase(ActiveSettlementId, ProductCounts, BuyContext.SetFlag05));
						if (!RunsSynchronously) { State = 2; }
						return false;
					}
					if (Context.Response.GetModeCurrent() == GameResponse.PurchaseMode.Restore) {
						CompleteSettlement(ActiveSettlementId, null, null);
					}
				} else if (Context.Response.GetMode() == GameResponse.PurchaseMode.Buy) {
					if (HasStoredReceipts()) {
						CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(RunPurchase());
						if (!RunsSynchronously) { State = 3; }
						return false;
					}
				} else if (Context.Response.Mode == GameResponse.PurchaseMode.Cancel) {
					CompleteSettlement(ActiveSettlementId, null, null);
				}
				break;
			}
			return GachaRetry();
		}

		/// <summary>
		/// Same as RestoreRetry: an abort reports false, and otherwise the method waits through
		/// WaitBeforeRetry before the next status request.
		/// </summary>
		private bool GachaRetry() {
			if (IsAborted) {
				FinishAborted(Context.Callback, false);
				return false;
			}
			CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(WaitBeforeRetry());
			if (!RunsSynchronously) { State = 0; }
			return false;
		}

		/// <summary>
		/// Mirrors RestoreAwaitVerification: it proceeds when ResponseReady is set, reports
		/// Consume.Result on abort, and otherwise waits again.
		/// </summary>
		private bool GachaAwaitVerification() {
			if (ResponseReady) {
				CoroutineHandle = null;
				if (!RunsSynchronously) { State = 1; }
				return false;
			}
			if (IsAborted) {
				bool e = true;
				if (!Consume.Result) { e = false; }
				FinishAborted(Context.Callback, e);
				return false;
			}
			CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(WaitForResponse());
			if (!RunsSynchronously) { State = -79; }
			return false;
		}

		/// <summary>
		/// Unlike RestoreFinish, this resets the loading indicator entirely instead of decrementing
		/// a count, then reports (true, true) to the callback.
		/// </summary>
		private bool GachaFinish() {
			ScreenManager.LoadingReset();
			if (Context.Callback != null) {
				Context.Callback(true, true);
			}
			State = -1;
			return false;
		}

		/// <summary>
		/// Always throws NotSupportedException.
		/// </summary>
		public void ResetGachaFlow() {
			throw new NotSupportedException();
		}
	}
}
