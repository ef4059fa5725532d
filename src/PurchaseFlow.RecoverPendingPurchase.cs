/*
 * Resumes an unfinished purchase as a coroutine run on the BillingManager instance. It asks the
 * server about the pending settlement, then confirms a started purchase, cancels a consumption or
 * waits, depending on the reported phase and mode. It then runs cleanup and, when billing is
 * enabled and verification passes, resends the first locally stored receipt and refreshes data.
 * After each awaited step the static isRecoveryPending flag is checked, and if it is set the flow
 * ends through FinishRestore.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Prime31;

/// <summary>
/// 課金通信クラス
/// </summary>
public static partial class PurchaseFlow
{
	#region 関数
	//処理開始
	private static IEnumerator RecoverPendingPurchase (System.Action<bool, bool> OnComplete, Dictionary<string, int> ProductCounts)
	{
		ScreenManager.LoadingAddCount();
		yield return null;

		GameResponse Response = null;

		// isRestoring stays true until the request callback clears it; isRecoveryPending is reset
		// so that only an interruption raised during this run can stop it.
		isRestoring = true;
		isRecoveryPending = false;

		// The callback keeps the reply as a GameResponse and clears isRestoring;
		// CreateCheckRoutine is handed to the request routine.
		yield return SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine (CreateRequestRoutine (delegate(object result) {
			
			Response = result as GameResponse;
			isRestoring = false;

		}, CreateCheckRoutine));
		
		//中断
		if (isRecoveryPending)
		{
			FinishRestore(OnComplete, true);
			yield break;
		}

		GameResponse.ResponseKind Status = Response.Kind;

		switch (Status)
		{
		// An error reply ends the flow after lowering the loading counter and showing a popup,
		// without calling OnComplete.
		case GameResponse.ResponseKind.Error:

			//停止
			ScreenManager.LoadingSubCount();
			ShowBillingPopup (TextLocalizer.GetText ("billing_receipt_error", "レシートエラー"), TextLocalizer.GetText ("billing_receipt_error_message", "処理できないレシート情報です。"), delegate {
			}, null);
			yield break;

		case GameResponse.ResponseKind.IsSettlement:

			//レシート情報保存
			currentSettlementId = Response.SettlementId;

			// In the Start phase a Buy settlement is checked against ProductCounts and updated
			// only if the check succeeds, while a Use settlement is cancelled.
			if (Response.Phase == GameResponse.PhaseKind.Start)
			{
				if (Response.Mode == GameResponse.PurchaseMode.Buy)
				{
					//購入
					bool FlagValue = false;

					yield return SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine (CreateCheckSettlementRoutine (currentSettlementId, ProductCounts, delegate(bool success) {

						FlagValue = success;

					}));

					//中断
					if (isRecoveryPending)
					{
						FinishRestore(OnComplete, true);
						yield break;
					}

					if (FlagValue == true)
					{
						//課金したアイテムのみ付与
						ScreenManager.LoadingSubCount();
						yield return SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine (CreateUpdateRoutine ());
					}
				}
				else if (Response.Mode == GameResponse.PurchaseMode.Use)
				{
					//使用
					CancelConsumption (currentSettlementId, null, null);
				}
			}
			else
			{
				// In any other phase a Buy waits on the delay routine only when receipts are still
				// stored locally.
				if (Response.Mode == GameResponse.PurchaseMode.Buy)
				{
					if (HasStoredPurchases() == true)
					{
						yield return SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine (CreateDelayRoutine ());
					}
				}
				else if (Response.Mode == GameResponse.PurchaseMode.Use)
				{
					//使用
					CancelConsumption (currentSettlementId, null, null);
				}
			}
		break;

		default:
		break;
		}

		//中断
		if (isRecoveryPending)
		{
			FinishRestore(OnComplete, true);
			yield break;
		}

		// Cleanup runs for every non-error reply, including the default case where Kind is neither
		// Error nor IsSettlement.
		yield return SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine (CreateCleanupRoutine ());

		//中断
		if (isRecoveryPending)
		{
			FinishRestore(OnComplete, true);
			yield break;
		}

		if (isBillingEnabled == true)
		{
			bool FlagValue = false;
			
			yield return SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine( CreateVerifyRoutine(ProductCounts, delegate(bool success) {

				FlagValue = success;
				
			}));
			
			if (FlagValue == true)
			{
				ArrayList ReceiptList = new ArrayList();
				if (HasStoredPurchases() == true)
				{
					DataStorage.GetFileNames(billingDataDirectory, "*", ref ReceiptList, false);
				}
				
				// An empty list, from no stored purchases or no files, skips the restore.
				if (ReceiptList.Count > 0)
				{
					//リストア
					hasPendingPurchase = false;

					string OriginalJson = string.Empty;
					string Signature = string.Empty;

					string LookupName = string.Empty;
					string LookupGroup = string.Empty;

					// Only the first stored receipt is resent per call; it is read as a
					// GooglePurchase to get its original JSON, signature and product id.
					string LookupKey = (string)ReceiptList[0];
					object PurchaseObject = RestorePurchaseReceipt (LookupKey);

					Prime31.GooglePurchase Purchase = PurchaseObject as GooglePurchase;

					OriginalJson = Purchase.originalJson;
					Signature = Purchase.signature;
					LookupGroup = Purchase.productId;

					bool MatchResult = true;
					isRestoring = true;

					// RequestPurchaseStart is not awaited, so the loop below polls each frame
					// until its callback clears isRestoring.
					RequestPurchaseStart (0, delegate(object result) {
						
						//更新日付新が先に来るという甘い見込みから処理を分ける
						isRestoring = false;
						
					}, CreateRetryRoutine, OriginalJson, Signature);
					
					while (isRestoring == true)
					{
						yield return null;
					}
					
					//中断
					if (isRecoveryPending)
					{
						bool restoreResult = true;
						
						if (MatchResult == false)
						{
							restoreResult = false;
						}
						
						FinishRestore(OnComplete, restoreResult);
						yield break;
					}
					
					yield return SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine (CreateUpdateRoutine ());

					//中断
					if (isRecoveryPending)
					{
						FinishRestore(OnComplete, true);
						yield break;
					}
				}
			}
		}

		// On the normal path the loading counter is lowered and (true, false) is reported to the
		// caller.
		ScreenManager.LoadingSubCount();

		if (OnComplete != null)
		{
			OnComplete(true, false);
		}
	}
	#endregion 関数
}
