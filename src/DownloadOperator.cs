/*
 * Downloads a list of items with a limited number of parallel AssetLoaders, then loads the
 * downloaded items and hands them to an optional handler one at a time, reporting progress and a
 * final result. Update polls every frame. It fills free slots from the retry queue before taking
 * new items, starts loading the oldest downloaded loader when nothing is being processed, and
 * passes a loaded loader to ProcessLoaded. activeCount holds a slot from dispatch until a failure
 * or handler completion, so a downloaded file that waits to be loaded still uses a slot. Low free
 * storage pauses all of this and shows a popup until a recheck passes.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class DownloadOperator:MonoBehaviour
{
	public delegate void RequestHandler(Dictionary<string, object> data, Action onFinished, Action<object> onNext);
	public delegate void ProgressCallback(float progress);
	public delegate void CompletionCallback(bool success, int downloadId);

	/// <summary>
	/// Compared with ResourceManager.AvailableStorageMB in CheckStorage; below this, dispatching
	/// and loading stop.
	/// </summary>
	private static readonly int FIXED_MIN_STORAGE_MB = 300;  // 最低限が300MBから

	private int maxParallelCount = 5; // ダウンロード並列数
	private string baseUrl;
	private int downloadId;
	/// <summary>
	/// Slots in use: raised on each dispatch, lowered on a download or load failure and in
	/// OnProcessFinished.
	/// </summary>
	private int activeCount;
	private int totalCount;
	/// <summary>
	/// Category given to each new loader, rising by one per new item; retries reuse the failed
	/// loader's value.
	/// </summary>
	private int loaderCategory;
	private List<object> pendingList;
	private int completedCount;
	private List<AssetLoader> retryList;
	private bool isProcessing;
	private List<AssetLoader> downloadedList;
	private List<AssetLoader> loadedList;
	private CompletionCallback onComplete;
	private ProgressCallback onProgress;
	private RequestHandler requestHandler;
	private bool useDetailedProgress;
	/// <summary>
	/// Sum of detailed progress deltas, minus what retried loaders had already reported.
	/// </summary>
	private float progressSum;
	/// <summary>
	/// High-water mark of progressSum, so the detailed bar never moves back after a retry.
	/// </summary>
	private float progressMax;
	private bool isStorageShort;
	private float currentProgress;

	/// <summary>
	/// データダウンロードを開始.
	/// </summary>
	public void DownloadStart(string url, int id, CompletionCallback completeCallback, ProgressCallback progressCallback, RequestHandler handler, List<object> downloadList, bool useDetail = false, int parallel = 5){
		maxParallelCount = parallel;
		baseUrl = url;
		downloadId = id;
		onComplete = completeCallback;
		onProgress = progressCallback;
		requestHandler = handler;
		pendingList = downloadList;
		totalCount = pendingList.Count;
		completedCount = 0;
		progressSum = 0f;
		progressMax = progressSum;
		useDetailedProgress = useDetail;
		retryList = new List<AssetLoader>();
		isProcessing = false;
		downloadedList = new List<AssetLoader>();
		loadedList = new List<AssetLoader>();
		isStorageShort = false;
		if (onProgress != null) {
			onProgress (progressMax);
		}
	}

	private void Update()
	{
		if(
			// 空き容量が300MB未満になったらダウンロード終了操作に入る
			isStorageShort == true
		)
		{
			ShowStoragePopup();
			return;
		}

		DispatchDownloads ();

		if (
			isProcessing == false &&
			downloadedList != null &&
			downloadedList.Count > 0 
		) {
			CheckStorage ();
			if(
				// 空き容量が300MB未満になったらダウンロード終了操作に入る
				isStorageShort == true
			)
			{
				return;
			}
			// Only one loader is loaded and handled at a time; OnProcessFinished or
			// OnLoaderLoadFailed clears this flag.
			isProcessing = true;
			downloadedList [0].Start (OnLoaderLoaded, OnLoaderLoadFailed);
			downloadedList [0] = null;
			downloadedList.RemoveAt (0);
		}
		if (
			isProcessing == true &&
			loadedList != null &&
			loadedList.Count > 0
		) {
			ProcessLoaded(loadedList[0]);
			loadedList [0] = null;
			loadedList.RemoveAt (0);
		}
	}

	/// <summary>
	/// 待機中・リトライ待ちのファイルを空いている枠に入れてダウンロードを開始する
	/// </summary>
	private void DispatchDownloads()
	{
		// もう入れられないときは何もしない
		if (activeCount >= maxParallelCount) {
			return;
		}

		// もう通信終了してたら
		if (completedCount >= totalCount) {
			if (onProgress != null) {
				onProgress (1f);
			}
			FinishDownload (true);
			return;
		}

		if (
			pendingList.Count <= 0 &&
			retryList.Count <= 0
		) {
			return;
		}

		// リトライ待ちのファイルを再ダウンロード
		for (int i = activeCount; i < maxParallelCount; i++)
		{
			if (retryList.Count <= 0)
			{
				break;
			}
			// Storage is rechecked before each start, so a batch stops at the first shortfall and
			// the item stays queued.
			CheckStorage ();

			if (isStorageShort == true) {
				break;
			}
			AssetLoader nextOperate = retryList [0];
			RetryLoader (nextOperate);
			retryList.RemoveAt (0);

			// 更新数を記録
			activeCount++;
		}

		// 新しいファイルのダウンロード
		for (int i = activeCount; i < maxParallelCount; i++)
		{
			if (pendingList.Count <= 0)
			{
				break;
			}
			CheckStorage ();

			if (isStorageShort == true) {
				break;
			}
			AssetLoader nextOperate = new AssetLoader(loaderCategory, baseUrl, (Dictionary<string,object>)pendingList [0], OnLoaderDownloaded, useDetailedProgress ? OnLoaderProgress : (Action<float>)null, OnLoaderFailed);
			nextOperate.RequestNewDownload ();
			pendingList.RemoveAt (0);

			loaderCategory++;
			activeCount++;
		}
	}

	private void CheckStorage()
	{
		isStorageShort = ResourceManager.AvailableStorageMB < FIXED_MIN_STORAGE_MB;
	}

	/// <summary>
	/// 空き容量不足のポップアップを表示する
	/// </summary>
	private void ShowStoragePopup()
	{
		//エラーポップアップ
		if (PopupManager.OpenPopupCount <= 0 &&
		    DownloadMenu.IsShowing())
		{
			// Shown only when no other popup is open and the download menu is showing; Retry
			// rechecks storage, and Update resumes once there is enough space.
			PopupManager.SetFrontHierarchy(PopupManager.ShowMessage(TextLocalizer.GetText("common_alert", "注意"),
			                  TextLocalizer.GetText("dl_alart_storage", "空き容量が足りません。\n\nダウンロードを続けるには空き容量を増やしてから\nリトライをタップしてください。"),
			                  (Action close) =>
			                  {
				                  close();
				                  CheckStorage();
			                  },
			                  TextLocalizer.GetText("error_connect_retry_title", "リトライ")));
		}
	}

	private void RetryLoader(AssetLoader operateCore)
	{
		// 以下の処理で得られた情報をリセット
		progressSum -= operateCore.LastProgress;

		AssetLoader operator_ = new AssetLoader(operateCore.Category, operateCore.BaseUrl, operateCore.Options, OnLoaderDownloaded, useDetailedProgress ? OnLoaderProgress : (Action<float>)null, OnLoaderFailed);
		operator_.RequestNewDownload();
	}

	private void OnLoaderDownloaded(AssetLoader operateCore)
	{
		downloadedList.Add(operateCore);
	}

	private void OnLoaderFailed(AssetLoader operateCore)
	{
		retryList.Add(operateCore);
		activeCount--;
	}

	private void OnLoaderLoaded(AssetLoader operateCore)
	{
		loadedList.Add(operateCore);
	}

	private void OnLoaderLoadFailed(AssetLoader operateCore)
	{
		isProcessing = false;
		retryList.Add(operateCore);
		activeCount--;
	}

	private void ProcessLoaded(AssetLoader operateCore)
	{
		if (requestHandler != null)
		{
			// The handler must call onFinished to free the slot and count the item; calling onNext
			// passes another dictionary back into the handler.
			requestHandler(operateCore.Options, OnProcessFinished, OnProcessNext);
		}
		else
		{
			OnProcessFinished();
		}
		// Runs as soon as the handler call returns, even if the handler finishes later.
		operateCore.ClearData();
		operateCore = null;
	}

	private void OnProcessNext(object data)
	{
		requestHandler((Dictionary<string, object>)data, OnProcessFinished, OnProcessNext);
	}

	private void OnProcessFinished()
	{
		activeCount--;
		isProcessing = false;

		// 更新完了
		completedCount++;
		UpdateProgress();

		System.GC.Collect ();
		System.GC.WaitForPendingFinalizers();
		System.GC.Collect ();
	}

	private void OnLoaderProgress(float var_delta)
	{
		progressSum += var_delta;
		if (progressMax <= progressSum)
		{
			progressMax = progressSum;
		}
		UpdateProgress();
	}

	private void UpdateProgress()
	{
		if (onProgress != null)
		{
			this.currentProgress = 0f;
			if (useDetailedProgress == true &&
			    totalCount != 0)
			{
				// For example, 4 items with progressMax 2.0 give 0.5.
				this.currentProgress = this.progressMax / totalCount;
			}
			else if (totalCount != 0)
			{
				// For example, 3 of 4 items completed give 0.75.
				this.currentProgress = (float)this.completedCount / (float)this.totalCount;
			}
			onProgress(this.currentProgress);
		}
	}

	/// <summary>
	/// ダウンロード終了処理
	/// </summary>
	private void FinishDownload(bool var_success)
	{
		onComplete (var_success, downloadId);
		// Destroying the component stops Update, so this instance dispatches nothing more.
		UnityEngine.Object.Destroy (this);
	}
}
