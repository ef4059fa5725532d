/*
 * Drives a Unity coroutine that settles a pending store purchase. MoveNext lazily builds the
 * RecoverPendingPurchase iterator, advances it and republishes its yielded value through Current.
 * MoveNext33 and MoveNextRestore2 lay out the same flow as numbered steps: show loading, wait for
 * a server status reply, branch on its kind, phase and mode into delivery, post-purchase work or a
 * result check, then optionally consume a receipt read from local storage. Steps share the fields
 * here, three small closures that store callback results, and PurchaseFlow's static ResponseReady
 * and HasError flags. Nested waits run as coroutines on the BillingManager singleton.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static partial class PurchaseFlow
{
	private sealed partial class PurchaseEnumerator2 : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Copied into Context.Callback at step 0; the Complete steps invoke it with (true, true).
		/// </summary>
		internal Action<bool, bool>					OnComplete			;
		/// <summary>
		/// Kind of the latest server reply; only Failed and Succeeded get their own branch, and
		/// every other kind goes to the result check.
		/// </summary>
		internal GameResponse.ResponseKind			Status				;
		internal Dictionary<string, int>			ProductCounts		;
		/// <summary>
		/// Rebuilt by each LoadReceipt call; only element 1 is parsed, so a usable list needs at
		/// least two entries.
		/// </summary>
		internal ArrayList							ReceiptList			;
		/// <summary>
		/// OriginalJson and Signature come from the parsed purchase and are passed to
		/// ConsumePurchase. Both are reset to empty before each parse.
		/// </summary>
		internal string								OriginalJson		;
		internal string								Signature			;
		internal object								PurchaseObject		;
		internal Prime31.GooglePurchase				Purchase			;
		/// <summary>
		/// Value last yielded to Unity: a Coroutine from Run, or null to resume on the next frame.
		/// </summary>
		internal object								CoroutineHandle		;
		/// <summary>
		/// When true, Suspend leaves State at -1, so the step machine does not advance past the
		/// current step.
		/// </summary>
		internal bool								RunsSynchronously	;
		/// <summary>
		/// Step index for MoveNext33 and MoveNextRestore2. Each step writes -1 before it runs, so a
		/// step that throws or ends the flow leaves the machine ended.
		/// </summary>
		internal int								State				;

		/// <summary>
		/// Created fresh at step 0; carries the callback and the server Response that the consume
		/// handlers fill in.
		/// </summary>
		private PurchaseContext						Context				;
		private BuyContext2							BuyContext			;
		private CheckState							CheckContext		;
		private ConsumeClosure						Consume				;

		/// <summary>
		/// All of the Current accessors return the last value passed to Suspend, either a Coroutine
		/// or null, and Unity waits on that value.
		/// </summary>
		// The step closures of the variant steps: SetFlagNN stores the check result (FlagValue = success),
		// the On* handlers take the server reply and end the wait, as RecoverPendingPurchase's delegates do.
		private sealed class BuyContext2
		{
			internal PurchaseEnumerator2 Owner;
			internal PurchaseContext Invoker;
			/// <summary>
			/// Seeded before DeliverProduct starts and read by the ResumeAfterDelivery steps; it
			/// keeps its seed if the SetFlag callback never runs.
			/// </summary>
			internal bool FlagValue;
			internal void SetFlag01(bool success) { FlagValue = success; }
			internal void SetFlag05(bool success) { FlagValue = success; }
			internal void SetFlag19(bool success) { FlagValue = success; }
			internal void SetFlag28(bool success) { FlagValue = success; }
			internal void SetFlag39(bool success) { FlagValue = success; }
			internal void SetFlag45(bool success) { FlagValue = success; }
		}

		/// <summary>
		/// Holds the answer of CheckPendingProducts; step 7 consumes a stored receipt only when
		/// FlagValue is true.
		/// </summary>
		private sealed class CheckState
		{
			internal PurchaseEnumerator2 Owner;
			internal bool FlagValue;
			internal void SetFlag04(bool success) { FlagValue = success; }
			internal void SetFlag10(bool success) { FlagValue = success; }
			internal void SetFlag14(bool success) { FlagValue = success; }
			internal void SetFlag21(bool success) { FlagValue = success; }
			internal void SetFlag28(bool success) { FlagValue = success; }
		}

		/// <summary>
		/// Tracks one receipt consume: LoadReceipt fills the ids and sets Pending, and whichever
		/// handler receives the reply clears it.
		/// </summary>
		private sealed class ConsumeClosure
		{
			internal PurchaseContext Invoker;
			internal string ItemId, ProductId, OrderId, Token;
			internal bool Result, Pending, IsFirstReceipt;
			/// <summary>
			/// The 'as' cast stores null when the reply is not a GameResponse. Pending is cleared
			/// either way, and WaitForConsume33 reads that to judge success.
			/// </summary>
			private void Done(object result) { Invoker.Response = result as GameResponse; Pending = false; }
			internal void OnConsumeResult(object result) { Done(result); }
			internal void OnRestoreResult(object result) { Done(result); }
			internal void OnVerified(object result) { Done(result); }
			internal void OnRestoreVerified(object result) { Done(result); }
			internal void OnGachaVerified(object result) { Done(result); }
			internal void OnBackupVerified(object result) { Done(result); }
		}

		// The readable copy of this flow is RecoverPendingPurchase; this enumerator runs it.
		private IEnumerator routine;
		/// <summary>
		/// The iterator is created on the first call only, so OnComplete and ProductCounts must be
		/// set before then; later changes do not reach it.
		/// </summary>
		public bool MoveNext() { routine ??= RecoverPendingPurchase(OnComplete, ProductCounts); bool more = routine.MoveNext(); CoroutineHandle = routine.Current; return more; }
		public object Current => CoroutineHandle;
		void IEnumerator.Reset() => Reset2();
		public void Dispose() { State = -1; }

		private object GetCurrentYield()
		{
			return CoroutineHandle;
		}

		private object GetCurrentObject()
		{
			return CoroutineHandle;
		}

		public void Reset2()
		{
			throw new NotSupportedException();
		}

		private object GetCurrentValue5()
		{
			return CoroutineHandle;
		}

		private object GetCurrentItem()
		{
			return CoroutineHandle;
		}

		public void DisposeUnsupported()
		{
			throw new NotSupportedException();
		}

		public void ResetUnsupported()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// One step per call: State is read, then set to -1, and the chosen case either yields
		/// through Suspend or ends the flow through CompleteFailed or Complete33.
		/// </summary>
		public bool MoveNext33()
		{
			int step = State;
			State = -1;

			switch (step)
			{
			case 0:
				Context				= new PurchaseContext();
				Context.Owner		= this;
				Context.Callback	= OnComplete;
				ScreenManager.BeginLoading();
				Suspend(null, 0);
				return true;

			case 1:
				Context.Response				= null;
				// Both shared flags are set before WaitForResponse starts. The following steps
				// read HasError to choose between CompleteFailed and continuing.
				PurchaseFlow.ResponseReady		= true;
				PurchaseFlow.HasError			= true;
				Suspend(Run(PurchaseFlow.WaitForResponse(Context.StoreReceiptResult, PurchaseFlow.CreateStatusRequest)), 5);
				return true;

			case 2:
				return HandleResponse33();

			case 3:
				return ResumeAfterDelivery33();

			case 4:
			case 5:
				return RequestResult33();

			case 6:
				if (PurchaseFlow.HasError)
				{
					PurchaseFlow.CompleteFailed(Context.Callback, false);
					return true;
				}
				if (!PurchaseFlow.HasPendingPurchases)
				{
					return Complete33();
				}
				// FlagValue starts false, so unless CheckPendingProducts reports success, step 7
				// finishes without consuming anything.
				CheckContext			= new CheckState();
				CheckContext.Owner		= this;
				CheckContext.FlagValue	= false;
				Suspend(Run(PurchaseFlow.CheckPendingProducts(ProductCounts, CheckContext.SetFlag14)), 8);
				return true;

			case 7:
				// A receipt is consumed only when the check passed and LoadReceipt found at least
				// two entries under the given key.
				if (!CheckContext.FlagValue || !LoadReceipt("union_description_"))
				{
					return Complete33();
				}
				// OnConsumeResult stores the reply in Context.Response and clears Consume.Pending,
				// which the wait steps read.
				PurchaseFlow.ConsumePurchase(1, Consume.OnConsumeResult, PurchaseFlow.CreateConsumeRequest, OriginalJson, Signature);
				return WaitForConsume33();

			case 8:
				return WaitForConsume33();

			case 9:
				if (PurchaseFlow.HasError)
				{
					PurchaseFlow.CompleteFailed(Context.Callback, false);
					return true;
				}
				return Complete33();

			default:
				return true;
			}
		}

		/// <summary>
		/// Example: phase Start with mode Buy delivers the product; phase Start with mode Restore
		/// reports the purchase, then checks the result. An earlier error fails the flow, passing
		/// true.
		/// </summary>
		private bool HandleResponse33()
		{
			if (PurchaseFlow.HasError)
			{
				PurchaseFlow.CompleteFailed(Context.Callback, true);
				return true;
			}

			Status = Context.Response.GetKindAlt();
			switch (Status)
			{
			case GameResponse.ResponseKind.Failed:
				ScreenManager.ClearLoading();
				// No Suspend call here, so State stays -1 and later calls land in the default
				// case; Context.RunThenNotify08 is handed to the dialog.
				PurchaseFlow.ShowDialog(TextLocalizer.GetText("nextRewardNecessaryPoint", "battlemenu_troopselect_bp"),
					TextLocalizer.GetText("userID", "userID"),
					Context.RunThenNotify08,
					null);
				return true;

			case GameResponse.ResponseKind.Succeeded:
				break;

			default:
				return RequestResult33();
			}

			PurchaseFlow.CurrentProductId = Context.Response.GetSettlementIdAlt();

			// Outside the Start phase, only mode None with the store available runs post-purchase
			// work. Every other combination checks the result.
			if (Context.Response.GetPhase() != GameResponse.PhaseKind.Start)
			{
				if (Context.Response.GetMode() != GameResponse.PurchaseMode.None)
				{
					return RequestResult33();
				}
				if (PurchaseFlow.IsStoreAvailable())
				{
					Suspend(Run(PurchaseFlow.RunPostPurchase()), 6);
					return true;
				}
				return RequestResult33();
			}

			if (Context.Response.GetMode() != GameResponse.PurchaseMode.Buy)
			{
				if (Context.Response.GetMode() == GameResponse.PurchaseMode.Restore)
				{
					PurchaseFlow.ReportPurchase(PurchaseFlow.CurrentProductId, null, null);
				}
				return RequestResult33();
			}

			BuyContext				= new BuyContext2();
			BuyContext.Owner		= this;
			BuyContext.Invoker		= Context;
			// Seeded true, so if SetFlag28 is never invoked, ResumeAfterDelivery33 treats delivery
			// as succeeded and refreshes user data.
			BuyContext.FlagValue	= true;
			Suspend(Run(PurchaseFlow.DeliverProduct(PurchaseFlow.CurrentProductId, ProductCounts, BuyContext.SetFlag28)), 8);
			return true;
		}

		private bool ResumeAfterDelivery33()
		{
			if (PurchaseFlow.HasError)
			{
				PurchaseFlow.CompleteFailed(Context.Callback, true);
				return true;
			}
			if (BuyContext.FlagValue)
			{
				ScreenManager.EndLoading();
				Suspend(Run(PurchaseFlow.RefreshUserData()), 6);
				return true;
			}
			return RequestResult33();
		}

		/// <summary>
		/// Common fallback of most branches: on error it fails with false, otherwise it waits for
		/// CheckPurchaseResult.
		/// </summary>
		private bool RequestResult33()
		{
			if (PurchaseFlow.HasError)
			{
				PurchaseFlow.CompleteFailed(Context.Callback, false);
				return true;
			}
			Suspend(Run(PurchaseFlow.CheckPurchaseResult()), 6);
			return true;
		}

		/// <summary>
		/// While ResponseReady is set, it yields a frame. On error it reports success only if a
		/// consume handler already cleared Consume.Pending. Otherwise it waits for a user data
		/// refresh.
		/// </summary>
		private bool WaitForConsume33()
		{
			if (PurchaseFlow.ResponseReady)
			{
				Suspend(null, 0);
				return true;
			}
			if (PurchaseFlow.HasError)
			{
				bool succeeded = false;
				if (!Consume.Pending)
				{
					succeeded = true;
				}
				PurchaseFlow.CompleteFailed(Context.Callback, succeeded);
				return true;
			}
			Suspend(Run(PurchaseFlow.RefreshUserData()), 114);
			return true;
		}

		/// <summary>
		/// Success path: lowers the loading count, calls back with (true, true) and ends the
		/// machine.
		/// </summary>
		private bool Complete33()
		{
			ScreenManager.LoadingSubCount();
			if (Context.Callback != null)
			{
				Context.Callback(true, true);
			}
			State = -1;
			return true;
		}

		/// <summary>
		/// Same step layout as MoveNext33 with restore-side inputs. Step 0 raises the loading
		/// count, and step 1 clears HasError and waits on StoreHistoryResult. Receipts are read
		/// under another key and consumed with mode 0 through OnRestoreResult.
		/// </summary>
		public bool MoveNextRestore2()
		{
			int step = State;
			State = -1;

			switch (step)
			{
			case 0:
				Context				= new PurchaseContext();
				Context.Owner		= this;
				Context.Callback	= OnComplete;
				ScreenManager.LoadingAddCount();
				Suspend(null, 1);
				return false;

			case 1:
				Context.Response				= null;
				PurchaseFlow.ResponseReady		= true;
				PurchaseFlow.HasError			= false;
				Suspend(Run(PurchaseFlow.WaitForResponse(Context.StoreHistoryResult, PurchaseFlow.CreateStatusRequest)), 3);
				return false;

			case 2:
				return HandleResponseRestore2();

			case 3:
				return ResumeAfterDeliveryRestore2();

			case 4:
			case 5:
				return RequestResultRestore2();

			case 6:
				if (PurchaseFlow.HasError)
				{
					PurchaseFlow.CompleteFailed(Context.Callback, false);
					return true;
				}
				if (!PurchaseFlow.HasPendingPurchases)
				{
					return CompleteRestore2();
				}
				CheckContext			= new CheckState();
				CheckContext.Owner		= this;
				// Seeded true, unlike MoveNext33, so step 7 reaches LoadReceipt even if SetFlag10
				// is never invoked.
				CheckContext.FlagValue	= true;
				Suspend(Run(PurchaseFlow.CheckPendingProducts(ProductCounts, CheckContext.SetFlag10)), 2);
				return false;

			case 7:
				if (!CheckContext.FlagValue || !LoadReceipt("last_login_str"))
				{
					return CompleteRestore2();
				}
				PurchaseFlow.ConsumePurchase(0, Consume.OnRestoreResult, PurchaseFlow.CreateConsumeRequest, OriginalJson, Signature);
				return WaitForConsumeRestore2();

			case 8:
				return WaitForConsumeRestore2();

			case 9:
				if (PurchaseFlow.HasError)
				{
					PurchaseFlow.CompleteFailed(Context.Callback, false);
					return true;
				}
				return CompleteRestore2();

			default:
				return true;
			}
		}

		/// <summary>
		/// Reads the kind through GetKindAltTwo and the phase through GetPhaseOrigin. A non-None
		/// phase with mode Buy runs post-purchase work when the store is available. A None phase
		/// with mode None delivers the product.
		/// </summary>
		private bool HandleResponseRestore2()
		{
			if (PurchaseFlow.HasError)
			{
				PurchaseFlow.CompleteFailed(Context.Callback, true);
				return true;
			}

			Status = Context.Response.GetKindAltTwo();
			switch (Status)
			{
			case GameResponse.ResponseKind.Failed:
				ScreenManager.ClearLoading();
				PurchaseFlow.ShowDialog(TextLocalizer.GetText("exp", "type"),
					TextLocalizer.GetText("common_stamina_recovery_ask", "System Memory:"),
					Context.FinishFailedWithRefresh,
					null);
				return true;

			case GameResponse.ResponseKind.Succeeded:
				break;

			default:
				return RequestResultRestore2();
			}

			PurchaseFlow.CurrentProductId = Context.Response.GetSettlementIdAlt();

			if (Context.Response.GetPhaseOrigin() != GameResponse.PhaseKind.None)
			{
				if (Context.Response.GetModeCurrent() != GameResponse.PurchaseMode.Buy)
				{
					if (Context.Response.Mode == GameResponse.PurchaseMode.Gift)
					{
						PurchaseFlow.ReportPurchase(PurchaseFlow.CurrentProductId, null, null);
					}
					return RequestResultRestore2();
				}
				if (PurchaseFlow.IsStoreAvailable())
				{
					Suspend(Run(PurchaseFlow.RunPostPurchase()), 1);
					return false;
				}
				return RequestResultRestore2();
			}

			if (Context.Response.GetMode() != GameResponse.PurchaseMode.None)
			{
				if (Context.Response.GetModeCurrent() == GameResponse.PurchaseMode.Buy)
				{
					PurchaseFlow.ReportPurchase(PurchaseFlow.CurrentProductId, null, null);
				}
				return RequestResultRestore2();
			}

			BuyContext				= new BuyContext2();
			BuyContext.Owner		= this;
			BuyContext.Invoker		= Context;
			// Seeded false, so delivery counts as done only when SetFlag39 reports success.
			BuyContext.FlagValue	= false;
			Suspend(Run(PurchaseFlow.DeliverProduct(PurchaseFlow.CurrentProductId, ProductCounts, BuyContext.SetFlag39)), 2);
			return false;
		}

		private bool ResumeAfterDeliveryRestore2()
		{
			if (PurchaseFlow.HasError)
			{
				PurchaseFlow.CompleteFailed(Context.Callback, true);
				return true;
			}
			if (BuyContext.FlagValue)
			{
				ScreenManager.LoadingSubCount();
				Suspend(Run(PurchaseFlow.RefreshUserData()), 6);
				return false;
			}
			return RequestResultRestore2();
		}

		private bool RequestResultRestore2()
		{
			if (PurchaseFlow.HasError)
			{
				PurchaseFlow.CompleteFailed(Context.Callback, false);
				return true;
			}
			Suspend(Run(PurchaseFlow.CheckPurchaseResult()), 2);
			return false;
		}

		private bool WaitForConsumeRestore2()
		{
			if (PurchaseFlow.ResponseReady)
			{
				Suspend(null, 8);
				return false;
			}
			if (PurchaseFlow.HasError)
			{
				bool succeeded = true;
				if (!Consume.Pending)
				{
					succeeded = true;
				}
				PurchaseFlow.CompleteFailed(Context.Callback, succeeded);
				return true;
			}
			Suspend(Run(PurchaseFlow.RefreshUserData()), -42);
			return false;
		}

		/// <summary>
		/// Ends with HideLoading rather than LoadingSubCount, then calls back with (true, true).
		/// </summary>
		private bool CompleteRestore2()
		{
			ScreenManager.HideLoading();
			if (Context.Callback != null)
			{
				Context.Callback(true, true);
			}
			State = -1;
			return true;
		}

		/// <summary>
		/// Reads the stored list only when the store is available, and returns false with fewer
		/// than two entries. Example: with a two-entry list it parses element 1 as a
		/// Prime31.GooglePurchase and copies its originalJson, signature and productId. It then
		/// sets ResponseReady and Consume.Pending and returns true.
		/// </summary>
		private bool LoadReceipt(string listKey)
		{
			ReceiptList = new ArrayList();
			if (PurchaseFlow.IsStoreAvailable())
			{
				DataStorage.ReadList(PurchaseFlow.ConfigPath, listKey, ref ReceiptList, true);
			}
			if (ReceiptList.Count <= 1)
			{
				return false;
			}

			Consume							= new ConsumeClosure();
			Consume.Invoker					= Context;
			PurchaseFlow.IsFromCache		= false;

			OriginalJson					= string.Empty;
			Signature						= string.Empty;
			Consume.OrderId					= string.Empty;
			Consume.ProductId				= string.Empty;

			Consume.ItemId					= (string)ReceiptList[1];

			PurchaseObject					= PurchaseFlow.ParsePurchase(Consume.ItemId);
			Purchase						= PurchaseObject as Prime31.GooglePurchase;

			OriginalJson					= Purchase.originalJson;
			Signature						= Purchase.signature;
			Consume.ProductId				= Purchase.productId;

			PurchaseFlow.ResponseReady		= true;
			Consume.Pending					= true;
			return true;
		}

		/// <summary>
		/// The value becomes Current for Unity to wait on; in synchronous mode the step's -1 is
		/// kept.
		/// </summary>
		private void Suspend(object value, int nextState)
		{
			CoroutineHandle = value;
			if (!RunsSynchronously)
			{
				State = nextState;
			}
		}

		/// <summary>
		/// Yielding the returned Coroutine makes Unity resume this enumerator only after the nested
		/// routine finishes.
		/// </summary>
		private static Coroutine Run(IEnumerator routine)
		{
			return SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(routine);
		}

		/// <summary>
		/// Leaves the machine ended and turns synchronous mode off, so later Suspend calls record
		/// steps again.
		/// </summary>
		public void Dispose3()
		{
			RunsSynchronously	= false;
			State				= -1;
		}

		public void ReleaseUnsupported()
		{
			throw new NotSupportedException();
		}

		private object GetCurrentHandle2()
		{
			return CoroutineHandle;
		}
	}
}
