/*
 * All state is static and shared by every part of the partial class, and coroutines run on the
 * BillingManager singleton because a static class cannot host them. A store purchase keeps the
 * product and user ids in player prefs until the user data is reloaded. Each receipt is written to
 * a file under the billing folder before it is sent, and stored files whose originalJson matches
 * are deleted once shop/receiptCheck replies. Wait loops end when a reply arrives or a failure
 * sets isRecoveryPending.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Prime31;
using UnityEngine;

/// <summary>
/// 課金通信クラス: entries and shared state. A store purchase runs BeginPurchase → billing check
/// (RecoverPendingPurchase) → settlement request → BillingManager.BuyItem → the receipt is saved, sent
/// to "shop/receiptCheck" and deleted once the server has taken it. A stone use (StartSettlementFlow,
/// Execute, ELEJNPIMPBB) runs the billing check first and calls its callback only when the check passes.
/// </summary>
public static partial class PurchaseFlow
{
	public static bool ResponseReady;
	public static bool HasError;
	public static bool IsBusy;
	public static bool IsFromCache;
	public static bool IsPending;
	public static Action OnFailed;
	/// <summary>
	/// Passed as text to BuyItem and as the mstShopID of the receipt check. It is cast to uint for
	/// the result callback, which keeps only the low 32 bits.
	/// </summary>
	public static ulong SettlementId;
	public static ulong LastRequestId;
	public static ulong ResponseValue;

	private static ulong currentSettlementId;
	private static bool isRestoring;
	/// <summary>
	/// Set by CreateCheckRoutine and CreateRetryRoutine. It ends the wait loops in
	/// CreateRequestRoutine and CreateUpdateRoutine.
	/// </summary>
	private static bool isRecoveryPending;
	private static bool isCheckingRestore;
	/// <summary>
	/// True after any receipt is written. CreateCleanupRoutine recomputes it from the files, and
	/// the parameterless FinishRestore clears it.
	/// </summary>
	private static bool hasPendingPurchase;
	private static bool isBillingEnabled = true;
	private static Action errorCallback;

	// The open store purchase (BeginPurchase)
	private static Action<uint, DataReader> onPurchaseResult;
	private static Action onPurchaseDone;

	// 未処理レシートの保存先
	private static string billingDataDirectory { get { return Path.Combine(Application.persistentDataPath, "billing"); } }
	public static string ConfigPath { get { return billingDataDirectory; } }

	#region 入口
	// 石による購入 (stone use): ok runs only after the billing check succeeds
	public static void StartSettlementFlow(uint count, ShopItemKind kind, Action onSucceeded, Action onFailedAction)
	{
		SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(RecoverPendingPurchase(delegate(bool succeeded, bool retry)
		{
			// On success the first callback runs, otherwise the second. Both are null-checked,
			// since Execute and ELEJNPIMPBB pass no failure callback.
			if (succeeded)
			{
				onSucceeded?.Invoke();
			}
			else
			{
				onFailedAction?.Invoke();
			}
		}, null));
	}

	public static void Execute(uint count, ShopItemKind kind, Action onSucceeded)
	{
		StartSettlementFlow(count, kind, onSucceeded, null);
	}

	public static void ELEJNPIMPBB(uint count, ShopItemKind kind, Action onSucceeded)
	{
		StartSettlementFlow(count, kind, onSucceeded, null);
	}

	// ストア購入 (onOther runs when the purchase does not go through)
	public static void BeginPurchase(uint shopId, Dictionary<string, int> products, string productId, Action<uint, DataReader> onResult, Action onDone, Action onOther)
	{
		// Each call overwrites the previous purchase's callbacks, so only one store purchase is
		// tracked at a time. OnFailed is also what the store-error and settlement-error paths
		// call.
		onPurchaseResult = onResult;
		onPurchaseDone = onDone;
		OnFailed = onOther;
		SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(new AssetLoadIterator { AssetIndex = products, AssetPath = productId, RequestId = shopId });
	}

	// 保存済みレシートの再送 (ok when none is left, fail after the error dialog)
	public static IEnumerator RestorePurchasesRoutine(Action onSucceeded, Action onFailedAction)
	{
		// Returns the enumerator without starting it. A caller must run it with StartCoroutine or
		// yield it.
		return new PurchaseEnumerator { FallbackAction = onSucceeded, ConfirmAction = onFailedAction };
	}
	#endregion

	#region 手順
	private static IEnumerator RunBillingCheck(Dictionary<string, int> products, Action<bool, bool> onComplete)
	{
		return RecoverPendingPurchase(onComplete, products);
	}

	private static void FinishPurchase(Dictionary<string, int> products, string productId)
	{
		// Paired with LoadingSubCount in the send-success and store-error callbacks below.
		ScreenManager.LoadingAddCount();
		// 購入中の商品 (kept until the purchase is applied, so RestoreTempPurchase can pick it up)
		PlayerPrefs.SetString(TEMP_PRODUCT_KEY, productId);
		// The user id is kept as text, and LoadTempUserId reads it back.
		PlayerPrefs.SetString(TEMP_USER_KEY, UserSession.UserId2.ToString());
		SingletonMonoBehaviour<BillingManager>.Instance.BuyItem(productId, SettlementId.ToString(), delegate(object result)
		{
			GooglePurchase purchase = result as GooglePurchase;
			// The receipt is written before sending, so if the send never succeeds it stays on
			// disk for a later resend pass.
			SaveReceipt(purchase);
			SendPurchase(purchase, SettlementId, delegate(object response)
			{
				ScreenManager.LoadingSubCount();
				// The result callback gets the server reply first. The done callback only runs
				// after ApplyRoutine has reloaded the user data.
				onPurchaseResult?.Invoke((uint)SettlementId, new DataReader(response));
				ApplyPurchase(products, productId);
			}, FailureRoutine);
		}, delegate(string error, bool show)
		{
			ScreenManager.LoadingSubCount();
			// With show set, OnFailed is passed as the error popup's close action. Otherwise it
			// runs at once.
			if (show)
			{
				ShowBillingPopup(TextLocalizer.GetText("billing_error_title", "注意"), error, OnFailed, null);
			}
			else
			{
				OnFailed?.Invoke();
			}
		});
	}

	// 購入完了: the user data is reloaded before the done callback
	private static void ApplyPurchase(Dictionary<string, int> products, string productId)
	{
		SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(ApplyRoutine());
	}

	private static IEnumerator ApplyRoutine()
	{
		// The temporary prefs keys are cleared only after the item reload finishes or a failure
		// sets isRecoveryPending. A purchase interrupted before that point still has them for
		// RestoreTempPurchase.
		yield return CreateUpdateRoutine();
		PlayerPrefs.DeleteKey(TEMP_PRODUCT_KEY);
		PlayerPrefs.DeleteKey(TEMP_USER_KEY);
		onPurchaseDone?.Invoke();
	}

	private const string TEMP_PRODUCT_KEY = "billing_temp_product";
	private const string TEMP_USER_KEY = "billing_temp_user";

	private static string LoadTempProductCode()
	{
		return PlayerPrefs.GetString(TEMP_PRODUCT_KEY, string.Empty);
	}

	private static ulong LoadTempUserId()
	{
		ulong userId;
		// "12345" gives 12345. A missing or non-numeric value gives 0.
		return ulong.TryParse(PlayerPrefs.GetString(TEMP_USER_KEY, string.Empty), out userId) ? userId : 0UL;
	}

	// 見つかった購入をレシートとして保存し、再送する
	private static IEnumerator CreateHandlePurchasesRoutine(List<GooglePurchase> purchases)
	{
		// Every purchase is written first, then one resend pass runs with no callbacks.
		foreach (GooglePurchase purchase in purchases)
		{
			SaveReceipt(purchase);
		}
		yield return RestorePurchasesRoutine(null, null);
	}

	private static IEnumerator OnSettlementError()
	{
		// Lowers the loading count raised for the purchase, then reports the failure.
		ScreenManager.LoadingSubCount();
		OnFailed?.Invoke();
		yield break;
	}

	private static IEnumerator FailureRoutine()
	{
		// Used as the retry routine of a failed send. It only marks IsFromCache and finishes at
		// once.
		IsFromCache = true;
		yield break;
	}
	#endregion

	#region 通信
	// レシート送信 (an empty receipt asks for the settlement state or opens one for shopId)
	private static void RequestPurchaseStart(ulong shopId, Action<object> onSuccess, Func<IEnumerator> retry, string originalJson, string signature)
	{
		Hashtable parameters = new Hashtable();
		parameters["userID"] = UserSession.UserId;
		parameters["mstShopID"] = shopId;
		parameters["originalJson"] = originalJson;
		parameters["signature"] = signature;
		Api.Request("shop/receiptCheck", parameters, delegate(object response)
		{
			// An empty receipt is a state query, so nothing is deleted. Otherwise every stored
			// file with the same originalJson is removed before onSuccess runs.
			if (!string.IsNullOrEmpty(originalJson))
			{
				DeleteReceipt(originalJson);
			}
			onSuccess?.Invoke(response);
		}, retry);
	}

	private static void SendSettlementRequest(ulong shopId, Action<object> onSuccess, Func<IEnumerator> retry, string originalJson, string signature)
	{
		RequestPurchaseStart(shopId, onSuccess, retry, originalJson, signature);
	}

	private static void SendPurchase(GooglePurchase purchase, ulong key, Action<object> onSuccess, Func<IEnumerator> retry)
	{
		RequestPurchaseStart(key, onSuccess, retry, purchase.originalJson, purchase.signature);
	}

	private static void CancelConsumption(ulong settlementId, Action<object> onSuccess, Func<IEnumerator> retry)
	{
		Hashtable parameters = new Hashtable();
		parameters["userID"] = UserSession.UserId;
		parameters["settlementID"] = settlementId;
		Api.Request("shop/consumptionCancel", parameters, onSuccess, retry);
	}

	// 決済状態の問い合わせ: waits until the reply clears isRestoring or a failure interrupts
	private static IEnumerator CreateRequestRoutine(Action<object> onResponse, Func<IEnumerator> retry)
	{
		// Shop id 0 and empty receipt fields make this a state query. The loop checks once per
		// frame and is skipped entirely if isRestoring is already false or isRecoveryPending
		// already true.
		RequestPurchaseStart(0, response => onResponse(new GameResponse(response)), retry, string.Empty, string.Empty);
		while (isRestoring && !isRecoveryPending)
		{
			yield return null;
		}
	}

	private static IEnumerator CreateCheckRoutine()
	{
		isRecoveryPending = true;
		yield break;
	}

	private static IEnumerator CreateRetryRoutine()
	{
		isRecoveryPending = true;
		// Clearing isRestoring as well ends CreateRequestRoutine's loop on either of its
		// conditions.
		isRestoring = false;
		yield break;
	}

	private static IEnumerator CreateCheckSettlementRoutine(ulong settlementId, Dictionary<string, int> products, Action<bool> onCompleted)
	{
		return RestorePendingProducts(products, onCompleted);
	}

	private static IEnumerator CreateVerifyRoutine(Dictionary<string, int> products, Action<bool> onCompleted)
	{
		return new InventoryQueryEnumerator { PendingProducts = products, OnCompleted = onCompleted };
	}

	// ユーザーデータ更新
	private static IEnumerator CreateUpdateRoutine()
	{
		// Captured by the reply callback. RefreshUserItems is called without the reply, so only
		// the reply's arrival matters here.
		bool waiting = true;
		Hashtable parameters = new Hashtable();
		parameters["userID"] = UserSession.UserId;
		Api.Request("item/itemList", parameters, delegate(object response)
		{
			UserSession.RefreshUserItems();
			waiting = false;
		}, CreateRetryRoutine);
		while (waiting && !isRecoveryPending)
		{
			yield return null;
		}
	}

	private static IEnumerator CreateDelayRoutine()
	{
		// WaitForSeconds uses scaled time, so with Time.timeScale at 0 this never finishes.
		yield return new WaitForSeconds(1f);
	}

	private static IEnumerator CreateCleanupRoutine()
	{
		hasPendingPurchase = HasStoredPurchases();
		yield break;
	}

	private static void FinishRestore(Action<bool, bool> onComplete, bool retry)
	{
		ScreenManager.LoadingSubCount();
		// Lowers the loading count, then reports failure with the given retry flag.
		onComplete?.Invoke(false, retry);
	}

	private static void FinishRestore()
	{
		hasPendingPurchase = false;
	}
	#endregion

	#region 再試行・同期 (the other names the enumerator pieces call these steps by)
	private static bool IsWaitingResponse;

	private static bool IsWaiting()
	{
		return isCheckingRestore;
	}

	private static void HandleResponse(ulong userKey, object inventory, Action onSuccess, Action onFailure)
	{
		HandleRestoredPurchases(userKey, inventory, onSuccess, onFailure);
	}

	// 一時購入の復元をやり直す (until the retries run out)
	private static void RunWithRetry(Action onSuccess, Action onFailure, int remainingRetries)
	{
		// Only a negative count stops. A count of 0 still starts another RestoreTempPurchase
		// attempt.
		if (remainingRetries < 0)
		{
			onFailure?.Invoke();
			return;
		}
		SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(RestoreTempPurchase(remainingRetries, onSuccess, onFailure));
	}

	private static void RetryAfterDelay(string error, int remainingRetries, Action onSuccess, Action onFailure)
	{
		RunWithRetry(onSuccess, onFailure, remainingRetries);
	}

	private static IEnumerator CreateFinishPurchaseRoutine(Action onSucceeded, Action onFailedAction)
	{
		return RestorePurchasesRoutine(onSucceeded, onFailedAction);
	}

	private static ulong GetSyncStamp()
	{
		// The user id doubles as the sync stamp, the batch handle and the temporary settlement id
		// below.
		return UserSession.UserId2;
	}

	private static void RecordPurchase(ulong stamp, GooglePurchase purchase, int index)
	{
		SaveReceipt(purchase, stamp);
	}

	// 保存したレシートを送る
	private static void SendPurchaseReport(string message, ulong first, ulong count)
	{
		// Starts a resend pass of the stored receipts on the BillingManager host, with no
		// callbacks.
		SingletonMonoBehaviour<BillingManager>.Instance.StartCoroutine(RestorePurchasesRoutine(null, null));
	}

	private static bool IsRequestPending { get { return IsPending; } set { IsPending = value; } }

	private static ulong CreateBatchHandle() { return GetSyncStamp(); }
	private static ulong LoadTempSettlementId() { return GetSyncStamp(); }
	private static void SaveBatchPurchase(ulong stamp, GooglePurchase purchase, int index) { RecordPurchase(stamp, purchase, index); }
	private static void LoadPendingReceipt(ulong stamp, GooglePurchase purchase, int index) { RecordPurchase(stamp, purchase, index); }
	private static void UpdateBatchState(string message, ulong first, ulong count) { SendPurchaseReport(message, first, count); }
	private static void SaveTempBillingData(string message, ulong first, ulong count) { SendPurchaseReport(message, first, count); }

	private static IEnumerator CreateVerifyPurchasesRoutine(Dictionary<string, int> products, Action<bool, bool> onComplete)
	{
		return RunBillingCheck(products, onComplete);
	}

	private static IEnumerator ProcessPendingPurchases(Action onSucceeded, Action onFailedAction)
	{
		return RestorePurchasesRoutine(onSucceeded, onFailedAction);
	}

	// 保存済みレシートがあれば読む (the read sets LastRequestId to the saved user key)
	private static bool CanUseCache()
	{
		return HasStoredPurchases();
	}

	private static void ApplyCachedName(string path)
	{
		RestorePurchaseReceipt(path);
	}

	// ダイアログを出し、閉じるまで待つ
	private static IEnumerator ShowConfirmDialog(string title, string message, Action onClose, string button)
	{
		bool open = true;
		// The popup's close action clears open and then runs onClose. The loop below yields one
		// frame per check until that happens.
		ShowBillingPopup(title, message, delegate
		{
			open = false;
			onClose?.Invoke();
		}, button);
		while (open)
		{
			yield return null;
		}
	}

	private static object ParseStoredPurchase(string path)
	{
		return RestorePurchaseReceipt(path);
	}

	private static void ClearStoredPurchases()
	{
		FinishRestore();
	}
	#endregion

	#region レシート保存
	private static bool IsStorageReady()
	{
		// Creates the folder when it is missing, then confirms that it exists.
		FileOperations.EnsureDirectory(ConfigPath);
		return DataStorage.DirectoryExists(ConfigPath);
	}

	private static bool HasStoredPurchases()
	{
		if (!DataStorage.DirectoryExists(ConfigPath))
		{
			return false;
		}
		ArrayList files = new ArrayList();
		// Any file counts, whatever its content. A missing folder gives false without listing.
		DataStorage.GetFileNames(ConfigPath, "*", ref files, false);
		return files.Count > 0;
	}

	// The store's owned purchases are kept as receipts until the server takes them.
	private static void HandleRestoredPurchases(ulong userKey, object inventory, Action onSuccess, Action onFailure)
	{
		// Anything other than a List<GooglePurchase>, null included, reports failure and saves
		// nothing. An empty list succeeds with nothing saved.
		List<GooglePurchase> purchases = inventory as List<GooglePurchase>;
		if (purchases == null)
		{
			onFailure?.Invoke();
			return;
		}
		foreach (GooglePurchase purchase in purchases)
		{
			SaveReceipt(purchase);
		}
		onSuccess?.Invoke();
	}

	private static void SaveReceipt(GooglePurchase purchase)
	{
		SaveReceipt(purchase, UserSession.UserId2);
	}

	private static void SaveReceipt(GooglePurchase purchase, ulong key)
	{
		PurchaseWriteState state = new PurchaseWriteState { PurchaseKey = key, Purchase = purchase };
		// Named as product id, underscore, purchase time, so product "p1" at time 123 is stored as
		// "p1_123". The same product and time map to the same file.
		string path = Path.Combine(ConfigPath, purchase.productId + "_" + purchase.purchaseTime);
		DataStorage.BKFKGGLHMGK(path, state.WritePurchaseFields1, null, null, true, false, true);
		hasPendingPurchase = true;
	}

	private static object RestorePurchaseReceipt(string path)
	{
		PurchaseHolder holder = new PurchaseHolder();
		// The reader fills the holder through its callback, and whatever it holds afterwards is
		// returned.
		DataStorage.JLAOKLGIMIN(path, holder.BuildPurchaseBatch12, null, null, false);
		return holder.Purchase;
	}

	private static object FindPurchase(string path)
	{
		return RestorePurchaseReceipt(path);
	}

	private static void DeleteReceipt(string originalJson)
	{
		if (!DataStorage.DirectoryExists(ConfigPath))
		{
			return;
		}
		ArrayList files = new ArrayList();
		DataStorage.GetFileNames(ConfigPath, "*", ref files, false);
		// Every stored file is read and compared, so all copies of a receipt are removed, and the
		// cost grows with the number of files.
		foreach (string file in files)
		{
			GooglePurchase purchase = RestorePurchaseReceipt(file) as GooglePurchase;
			if (purchase != null && purchase.originalJson == originalJson)
			{
				DataStorage.DeleteFile(file);
			}
		}
	}

	private static void RemoveStoredItem(string path)
	{
		DataStorage.DeleteFile(path);
	}

	private static void HandlePurchaseResponse(object response, string productId)
	{
		// Only the reply's SettlementId is kept, in ResponseValue.
		ResponseValue = new GameResponse(response).SettlementId;
	}
	#endregion

	#region ダイアログ
	private static void ShowBillingPopup(string title, string message, Action onClose, string button)
	{
		// Title, message and onClose are passed to the common confirm popup.
		PopupManager.ShowPopupCommonConfirmMessage(title, message, onClose);
	}

	private static void ShowDialog(string title, string message, Action onClose, string button)
	{
		ShowBillingPopup(title, message, onClose, button);
	}
	#endregion

	#region 処理済みレシートの削除 (BillingDialogFlow, LoadStepContext)
	private const int MaxRetryCount = 3;

	// ダイアログを出し、閉じるまで待つ
	private static IEnumerator KKMPOJJHHIL(string title, string message, Action onClose, string button)
	{
		// Returns the enumerator unstarted, and the caller runs it.
		return new CallbackIterator { FirstKey = title, SecondKey = message, Callback = onClose, ThirdKey = button };
	}

	private static IEnumerator ShowDialogRoutine(string title, string message, Action onClose, string button) { return KKMPOJJHHIL(title, message, onClose, button); }

	private static void ShowErrorDialog(string title, string message, Action onClose, string button) { ShowBillingPopup(title, message, onClose, button); }

	private static void AHMNCPMGFMN(string path) { RemoveStoredItem(path); }

	private static void StoreCacheKey(string path) { AHMNCPMGFMN(path); }

	// 購入の消費: a failure is retried up to MaxRetryCount, then the error dialog runs onComplete
	private static void SendRequest(string productId, Action onComplete, int index)
	{
		LoadStepContext context = new LoadStepContext { OnComplete = onComplete, Index = index, ResourcePath = productId };
		// The context carries the callback, the index and the product id. ConsumePurchase is
		// handed the context's InvokeOnTap and RetryWithDialog as its two callbacks.
		SingletonMonoBehaviour<BillingManager>.Instance.ConsumePurchase(productId, context.InvokeOnTap, context.RetryWithDialog);
	}

	private static void BMFDEKBFOCC(string productId, Action onComplete, int index) { SendRequest(productId, onComplete, index); }

	private static void LHGLOLIBFEI() { ClearStoredPurchases(); }

	/// <summary>
	/// Ends in the parameterless FinishRestore, which only clears hasPendingPurchase. Stored files
	/// stay on disk.
	/// </summary>
	private static void OnNoEntries() { LHGLOLIBFEI(); }
	#endregion
}
