/*
 * Two step-per-call state machines run an in-app purchase flow. Each call reads State, sets it to
 * -1, runs one step, and either returns with CoroutineHandle for the caller to wait on or ends the
 * flow. The steps hand callbacks on helper objects (PurchaseContext, BuyContext2, CheckState,
 * ConsumeClosure) to PurchaseFlow coroutines started on the BillingManager singleton, and later
 * steps read the values those objects hold. Static PurchaseFlow fields such as IsAborted,
 * ResponseReady and SettlementId carry state between steps. The remaining members reset State and
 * RunsSynchronously or return CoroutineHandle as the current value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Prime31;

public static partial class PurchaseFlow
{
	private sealed partial class PurchaseEnumerator2 : IEnumerator, IDisposable, IEnumerator<object>
	{
		/// <summary>
		/// Runs one step of the flow per call; CoroutineHandle is the value the caller waits on
		/// before the next call, and the step then stored in State decides what runs next.
		/// </summary>
		public bool MoveNext2()
		{
			// The uint cast sends every negative State into the default case: -1 becomes
			// 4294967295. Because State is cleared first, a step that returns without storing a
			// new State ends in default on the next call.
			uint step = (uint)State;
			State = -1;
			bool closeFlow = false;
			switch (step)
			{
			case 0:
				// Context holds the completion callback and the server response, and later steps
				// read both, so this step must run before any other.
				Context = new PurchaseContext();
				Context.Owner = this;
				Context.Callback = OnComplete;
				ScreenManager.BeginLoading();
				CoroutineHandle = null;
				// When RunsSynchronously is true, no next step is stored and State stays -1.
				if (!RunsSynchronously)
				{
					State = 0;
				}
				return true;
			case 1:
				Context.Response = null;
				PurchaseFlow.ResponseReady = true;
				PurchaseFlow.IsAborted = true;
				// Context.SetHolder05 is the result callback handed to SendRequest, bound to this
				// flow's Context; RequestFallback is passed as the second argument.
				CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.SendRequest(new Action<object>(Context.SetHolder05), new Func<IEnumerator>(PurchaseFlow.RequestFallback)));
				if (!RunsSynchronously)
				{
					State = 3;
				}
				return true;
			case 2:
				// This abort check runs before Context.Response is read; step 1 set
				// Context.Response to null.
				if (PurchaseFlow.IsAborted)
				{
					PurchaseFlow.FinishAborted(Context.Callback, false);
					return false;
				}
				// None and Error end the step at once. IsSettlement stores SettlementId and then
				// branches on phase and mode. Every other value falls through to the shared tail
				// below.
				Status = Context.Response.GetKindAltTwo();
				switch (Status)
				{
				case GameResponse.ResponseKind.None:
					PurchaseFlow.FinishAborted(Context.Callback, false);
					return false;
				case GameResponse.ResponseKind.Error:
					ScreenManager.EndLoading();
					PurchaseFlow.ShowErrorDialog(TextLocalizer.GetText("0", "dlType"), TextLocalizer.GetText("battleComeBackID", "option_news_title"), new Action(Context.RunThenNotify06), null);
					return false;
				case GameResponse.ResponseKind.IsSettlement:
					PurchaseFlow.SettlementId = Context.Response.GetSettlementIdAlt();
					if (Context.Response.GetPhase() == GameResponse.PhaseKind.Start)
					{
						if (Context.Response.GetModeCurrent() == 0)
						{
							// The BuyContext2 flag starts true and is passed to BuyItem through
							// SetFlag01; step 3 reads BuyContext.FlagValue to decide whether to
							// show the completion screen.
							BuyContext = new BuyContext2();
							BuyContext.Owner = this;
							BuyContext.Invoker = Context;
							BuyContext.FlagValue = true;
							CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.BuyItem(PurchaseFlow.SettlementId, ProductCounts, new Action<bool>(BuyContext.SetFlag01)));
							if (!RunsSynchronously)
							{
								State = 4;
							}
							return true;
						}
						if (Context.Response.GetMode() == GameResponse.PurchaseMode.Cancel)
						{
							PurchaseFlow.CancelSettlement(PurchaseFlow.SettlementId, null, null);
						}
					}
					else if (Context.Response.GetMode() == GameResponse.PurchaseMode.Buy)
					{
						if (PurchaseFlow.ConfigExists())
						{
							CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.RestorePurchases());
							if (!RunsSynchronously)
							{
								State = 3;
							}
							return true;
						}
					}
					else if (Context.Response.Mode == GameResponse.PurchaseMode.Refund)
					{
						PurchaseFlow.CancelSettlement(PurchaseFlow.SettlementId, null, null);
					}
					break;
				}
				break;
			case 3:
				if (PurchaseFlow.IsAborted)
				{
					PurchaseFlow.FinishAborted(Context.Callback, true);
					return false;
				}
				// BuyContext is read here; in this method it is set only on the Start, mode 0
				// branch of step 2.
				if (BuyContext.FlagValue)
				{
					ScreenManager.ShowPurchaseComplete();
					CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.ReloadUserData());
					if (!RunsSynchronously)
					{
						State = 7;
					}
					return true;
				}
				break;
			// Steps 4 and 5 do no work of their own and go straight to the shared tail.
			case 4:
			case 5:
				break;
			case 6:
				if (PurchaseFlow.IsAborted)
				{
					PurchaseFlow.FinishAborted(Context.Callback, true);
					return false;
				}
				if (!PurchaseFlow.NeedsPurchaseCheck)
				{
					closeFlow = true;
					break;
				}
				// CheckContext.FlagValue starts true and goes to CheckPurchases through SetFlag28;
				// step 7 closes the flow when it is false.
				CheckContext = new CheckState();
				CheckContext.Owner = this;
				CheckContext.FlagValue = true;
				CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.CheckPurchases(ProductCounts, new Action<bool>(CheckContext.SetFlag28)));
				if (!RunsSynchronously)
				{
					State = 8;
				}
				return true;
			case 7:
			case 8:
				// Step 8 skips the receipt setup and only checks ResponseReady, IsAborted and the
				// reload that follows.
				if (step == 7)
				{
					if (!CheckContext.FlagValue)
					{
						closeFlow = true;
						break;
					}
					ReceiptList = new ArrayList();
					if (PurchaseFlow.ConfigExists())
					{
						DataStorage.ReadArray(PurchaseFlow.ConfigPath, "type", ref ReceiptList, true);
					}
					// At least two stored entries are needed to go on; an empty list or a list
					// with one entry closes the flow.
					if (ReceiptList.Count <= 1)
					{
						closeFlow = true;
						break;
					}
					Consume = new ConsumeClosure();
					Consume.Invoker = Context;
					PurchaseFlow.IsFromCache = true;
					OriginalJson = string.Empty;
					Signature = string.Empty;
					Consume.Token = string.Empty;
					Consume.ProductId = string.Empty;
					// This method verifies the entry at index 0 and marks it with IsFirstReceipt =
					// true; MoveNextBackData uses index 1 and false.
					Consume.ItemId = (string)ReceiptList[0];
					PurchaseObject = PurchaseFlow.FindPurchase(Consume.ItemId);
					Purchase = (PurchaseObject as GooglePurchase);
					OriginalJson = Purchase.originalJson;
					Signature = Purchase.signature;
					Consume.ProductId = Purchase.productId;
					// ResponseReady is cleared before VerifyReceipt so that the check below
					// reflects this verification and not an earlier request.
					PurchaseFlow.ResponseReady = false;
					Consume.IsFirstReceipt = true;
					PurchaseFlow.VerifyReceipt(0u, new Action<object>(Consume.OnVerified), new Func<IEnumerator>(PurchaseFlow.VerifyFallback), OriginalJson, Signature);
				}
				// If ResponseReady is true, the step yields a null handle (one frame) and stores
				// step 7, which runs the receipt setup again.
				if (PurchaseFlow.ResponseReady)
				{
					CoroutineHandle = null;
					if (!RunsSynchronously)
					{
						State = 7;
					}
					return true;
				}
				if (PurchaseFlow.IsAborted)
				{
					// The flag passed to FinishAborted is true only when the backup receipt
					// (IsFirstReceipt false) was being verified.
					bool arg = false;
					if (!Consume.IsFirstReceipt)
					{
						arg = true;
					}
					PurchaseFlow.FinishAborted(Context.Callback, arg);
					return false;
				}
				CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.ReloadUserData());
				if (!RunsSynchronously)
				{
					// -47 becomes 4294967249 after the uint cast, so the next call lands in
					// default.
					State = -47;
				}
				return true;
			case 9:
				if (PurchaseFlow.IsAborted)
				{
					PurchaseFlow.FinishAborted(Context.Callback, false);
					return false;
				}
				closeFlow = true;
				break;
			default:
				return false;
			}
			// Shared tail: closeFlow hides loading and reports to the callback. Otherwise an abort
			// check runs, and if there is no abort, FinishPurchaseStep starts and the next step is
			// stored.
			if (closeFlow)
			{
				ScreenManager.HideLoading();
				if (Context.Callback != null)
				{
					// MoveNext2 reports (true, true) here and MoveNextBackData reports (false,
					// false).
					Context.Callback(true, true);
				}
				State = -1;
				return false;
			}
			if (PurchaseFlow.IsAborted)
			{
				PurchaseFlow.FinishAborted(Context.Callback, true);
				return false;
			}
			CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.FinishPurchaseStep());
			if (!RunsSynchronously)
			{
				State = 2;
			}
			return true;
		}

		/// <summary>
		/// Same step layout as MoveNext2, but with other calls and step numbers. It reads the
		/// "back_data" list, verifies index 1 and uses SetFlag45/SetFlag21. On abort, default and
		/// close it returns true, where MoveNext2 returns false.
		/// </summary>
		public bool MoveNextBackData()
		{
			uint step = (uint)State;
			State = -1;
			bool closeFlow = false;
			switch (step)
			{
			case 0:
				Context = new PurchaseContext();
				Context.Owner = this;
				Context.Callback = OnComplete;
				ScreenManager.StartLoading();
				CoroutineHandle = null;
				if (!RunsSynchronously)
				{
					State = 0;
				}
				return true;
			case 1:
				Context.Response = null;
				// Here ResponseReady is set to false before the request; MoveNext2 sets it to true
				// at the same point.
				PurchaseFlow.ResponseReady = false;
				PurchaseFlow.IsAborted = true;
				CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.SendRequest(new Action<object>(Context.SetHolder25), new Func<IEnumerator>(PurchaseFlow.RequestFallback)));
				if (!RunsSynchronously)
				{
					State = 2;
				}
				return true;
			case 2:
				if (PurchaseFlow.IsAborted)
				{
					PurchaseFlow.FinishAborted(Context.Callback, false);
					return true;
				}
				Status = Context.Response.GetKindExtra();
				switch (Status)
				{
				case GameResponse.ResponseKind.Error:
					ScreenManager.LoadingSubCount();
					PurchaseFlow.ShowErrorDialog(TextLocalizer.GetText("last_evolution_card_id", "deckFlg"), TextLocalizer.GetText("gachaListParam", "not applicable"), new Action(Context.FinishCancelledAfterConsume), null);
					return true;
				case GameResponse.ResponseKind.IsSettlement:
					PurchaseFlow.SettlementId = Context.Response.GetSettlementIdExtra();
					if (Context.Response.GetPhaseCurrent() == 0)
					{
						if (Context.Response.GetMode() == GameResponse.PurchaseMode.Buy)
						{
							BuyContext = new BuyContext2();
							BuyContext.Owner = this;
							BuyContext.Invoker = Context;
							// The flag starts false here, unlike MoveNext2, so step 3 shows the
							// result screen only if SetFlag45 sets it to true.
							BuyContext.FlagValue = false;
							CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.BuyItem(PurchaseFlow.SettlementId, ProductCounts, new Action<bool>(BuyContext.SetFlag45)));
							if (!RunsSynchronously)
							{
								State = 5;
							}
							return true;
						}
						if (Context.Response.Mode == GameResponse.PurchaseMode.Cancel)
						{
							PurchaseFlow.CancelSettlement(PurchaseFlow.SettlementId, null, null);
						}
					}
					else if (Context.Response.Mode == GameResponse.PurchaseMode.Buy)
					{
						if (PurchaseFlow.ConfigExists())
						{
							CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.RestorePurchases());
							if (!RunsSynchronously)
							{
								State = 1;
							}
							return true;
						}
					}
					else if (Context.Response.Mode == GameResponse.PurchaseMode.Cancel)
					{
						PurchaseFlow.CancelSettlement(PurchaseFlow.SettlementId, null, null);
					}
					break;
				}
				break;
			case 3:
				if (PurchaseFlow.IsAborted)
				{
					PurchaseFlow.FinishAborted(Context.Callback, true);
					return true;
				}
				if (BuyContext.FlagValue)
				{
					ScreenManager.ShowPurchaseResult();
					CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.ReloadUserData());
					if (!RunsSynchronously)
					{
						State = 2;
					}
					return true;
				}
				break;
			case 4:
			case 5:
				break;
			case 6:
				if (PurchaseFlow.IsAborted)
				{
					PurchaseFlow.FinishAborted(Context.Callback, true);
					return true;
				}
				if (!PurchaseFlow.NeedsPurchaseCheck)
				{
					closeFlow = true;
					break;
				}
				CheckContext = new CheckState();
				CheckContext.Owner = this;
				CheckContext.FlagValue = true;
				CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.CheckPurchases(ProductCounts, new Action<bool>(CheckContext.SetFlag21)));
				if (!RunsSynchronously)
				{
					State = 1;
				}
				return true;
			case 7:
			case 8:
				if (step == 7)
				{
					if (!CheckContext.FlagValue)
					{
						closeFlow = true;
						break;
					}
					ReceiptList = new ArrayList();
					if (PurchaseFlow.ConfigExists())
					{
						// Entries come from the "back_data" key of the same config file, read only
						// if that file exists.
						DataStorage.ReadArray(PurchaseFlow.ConfigPath, "back_data", ref ReceiptList, true);
					}
					if (ReceiptList.Count <= 1)
					{
						closeFlow = true;
						break;
					}
					Consume = new ConsumeClosure();
					Consume.Invoker = Context;
					PurchaseFlow.IsFromCache = true;
					OriginalJson = string.Empty;
					Signature = string.Empty;
					Consume.Token = string.Empty;
					Consume.ProductId = string.Empty;
					Consume.ItemId = (string)ReceiptList[1];
					PurchaseObject = PurchaseFlow.FindPurchase(Consume.ItemId);
					Purchase = (PurchaseObject as GooglePurchase);
					OriginalJson = Purchase.originalJson;
					Signature = Purchase.signature;
					Consume.ProductId = Purchase.productId;
					PurchaseFlow.ResponseReady = false;
					Consume.IsFirstReceipt = false;
					// OnBackupVerified receives the verification result for the second stored
					// entry.
					PurchaseFlow.VerifyReceipt(0u, new Action<object>(Consume.OnBackupVerified), new Func<IEnumerator>(PurchaseFlow.VerifyFallback), OriginalJson, Signature);
				}
				if (PurchaseFlow.ResponseReady)
				{
					CoroutineHandle = null;
					if (!RunsSynchronously)
					{
						State = 5;
					}
					return true;
				}
				if (PurchaseFlow.IsAborted)
				{
					bool arg = false;
					if (!Consume.IsFirstReceipt)
					{
						arg = true;
					}
					PurchaseFlow.FinishAborted(Context.Callback, arg);
					return true;
				}
				CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.ReloadUserData());
				if (!RunsSynchronously)
				{
					// -70 becomes 4294967226 after the uint cast, which also selects default.
					State = -70;
				}
				return true;
			case 9:
				if (PurchaseFlow.IsAborted)
				{
					PurchaseFlow.FinishAborted(Context.Callback, true);
					return true;
				}
				closeFlow = true;
				break;
			default:
				return true;
			}
			if (closeFlow)
			{
				ScreenManager.CloseLoading();
				if (Context.Callback != null)
				{
					// The callback is invoked only when it is not null.
					Context.Callback(false, false);
				}
				State = -1;
				return true;
			}
			if (PurchaseFlow.IsAborted)
			{
				PurchaseFlow.FinishAborted(Context.Callback, true);
				return true;
			}
			CoroutineHandle = SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(PurchaseFlow.FinishPurchaseStep());
			if (!RunsSynchronously)
			{
				State = 6;
			}
			return true;
		}

		/// <summary>
		/// Rewinding is not supported, so running the flow again takes a new enumerator.
		/// </summary>
		public void Reset4()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Dispose5, ClearDisposeMode and RestartState do the same thing: they clear
		/// RunsSynchronously and park State at -1, so the next call ends in default.
		/// </summary>
		public void Dispose5()
		{
			RunsSynchronously = false;
			State = -1;
		}

		/// <summary>
		/// Each of these getters returns CoroutineHandle: the last coroutine started, or null when
		/// a step waits one frame.
		/// </summary>
		private object GetCurrent()
		{
			return CoroutineHandle;
		}

		private object GetCurrentObject2()
		{
			return CoroutineHandle;
		}

		public void ClearDisposeMode()
		{
			RunsSynchronously = false;
			State = -1;
		}

		public void RestartState()
		{
			RunsSynchronously = false;
			State = -1;
		}

		/// <summary>
		/// Setting RunsSynchronously to true stops later steps from storing a next State, so the
		/// flow ends at the next call after any step that was running.
		/// </summary>
		public void Cancel()
		{
			RunsSynchronously = true;
			State = -1;
		}

		private object GetCurrentHandle()
		{
			return CoroutineHandle;
		}

		private object GetCurrentValue2()
		{
			return CoroutineHandle;
		}

		private object GetCurrentCoroutine()
		{
			return CoroutineHandle;
		}
	}
}
