/// <summary>
/// Downloads one resource from BaseUrl plus the "path" option, reports progress as deltas, and
/// writes the received bytes under a rewritten directory. The constructor splits the path into
/// DirectoryPath and FileName. RequestNewDownload gives each request an id kept in pendingRequests
/// until OnRequestDone removes it. OnResourceLoaded stores the bytes in Data and fires the progress
/// callback. Start then registers the complete and failure callbacks and saves at once, so Data
/// must already be loaded or Start only reports completion. LastProgress is shared by every
/// progress handler so each reported delta is relative to the previous report.
/// </summary>
public class AssetLoader {
	public System.Collections.Generic.Dictionary<string, object> Options = null;

	/// <summary>
	/// 整理番号
	/// </summary>
	public int Category = 0;

	/// <summary>
	/// サーバーURL
	/// </summary>
	public string BaseUrl = null;

	/// <summary>
	/// 種類（テキスト=1、バイナリ=2）
	/// </summary>
	public enum PayloadKind {
		TextData = 1,
		BinaryData = 2,
	}
	/// <summary>
	/// Read from the "kind" option with a default of 0, a value that matches neither PayloadKind
	/// member.
	/// </summary>
	private int kind = 0;

	/// <summary>
	/// 保存パス
	/// </summary>
	private string resourcePath = null;

	/// <summary>
	/// 保存ディレクトリ
	/// </summary>
	public string DirectoryPath = null;

	/// <summary>
	/// ファイル名
	/// </summary>
	public string FileName = null;

	/// <summary>
	/// 進捗Callback
	/// </summary>
	private System.Action<AssetLoader> progressCallback = null;

	/// <summary>
	/// 変化量Callback
	/// </summary>
	private System.Action<float> deltaCallback = null;

	/// <summary>
	/// 完了Callback
	/// </summary>
	private System.Action<AssetLoader> finishedCallback = null;

	/// <summary>
	/// テキストデータ
	/// </summary>
	public string Payload = null;

	/// <summary>
	/// バイナリデータ
	/// </summary>
	public byte[] Data = null;

	//----- CheckIn用

	/// <summary>
	/// 完了Callback
	/// </summary>
	private System.Action<AssetLoader> completeCallback = null;

	/// <summary>
	/// 失敗Callback
	/// </summary>
	private System.Action<AssetLoader> failureCallback = null;

	//----------------------


	public float LastProgress = 0;

	/// <summary>
	/// Counter behind NextRequestId; it only grows, apart from unchecked wrap-around.
	/// </summary>
	private uint requestCounter = 0;
	/// <summary>
	/// Keys are ids of requests that have been issued and not yet finished; NextRequestId skips any
	/// id still present here.
	/// </summary>
	private System.Collections.Generic.Dictionary<uint, bool> pendingRequests = new System.Collections.Generic.Dictionary<uint, bool>();

	public AssetLoader(int category, string baseUrl, System.Collections.Generic.Dictionary<string, object> options, System.Action<AssetLoader> onProgress, System.Action<float> onDelta, System.Action<AssetLoader> onFinished)
	{
		this.Category = category;
		this.BaseUrl = baseUrl;
		this.Options = options;
		// Options must hold "path" for the save to work, because DirectoryPath and FileName are
		// both derived from it below.
		this.kind = ParamReader.DNEIPADMFPB<int>(options, "kind", 0);
		this.resourcePath = ParamReader.DNEIPADMFPB<string>(options, "path", null);
		this.DirectoryPath = System.IO.Path.GetDirectoryName(this.resourcePath);
		this.FileName = System.IO.Path.GetFileName(this.resourcePath);
		
		this.progressCallback = onProgress;
		this.deltaCallback = onDelta;
		this.finishedCallback = onFinished;
		
		// Payload starts empty and Data null, so calling Start before any download completes
		// immediately with nothing written.
		this.Payload = string.Empty;
		this.Data = null;
	}

	public void Start(System.Action<AssetLoader> onComplete, System.Action<AssetLoader> onFailure)
	{
		this.completeCallback = onComplete;
		this.failureCallback = onFailure;

		// Saving is triggered synchronously here rather than from the download callbacks.
		this.SaveData();
	}


	public void RequestNewDownload()
	{
		// The id is registered before the request goes out, so it cannot be handed out again while
		// this download is in flight.
		uint requestId = this.NextRequestId();
		this.pendingRequests[requestId] = false;
		
		this.RequestResource(requestId);
	}

	private void SaveData()
	{
		// With no bytes received there is nothing to write, and the complete callback fires
		// straight away.
		if (this.Data == null) {
			this.NotifyComplete();
			return;
		}

		// DirectoryPath itself is overwritten with the converted form, so later reads such as
		// IsMediaPath see the rewritten path.
		this.DirectoryPath = this.ConvertResourcePath(this.DirectoryPath);

		/// Resourceパス
		NumberFormatter.LCKANIMEICI(this.DirectoryPath);
		string savePath = NumberFormatter.GHPOGNPGHLC(this.FileName, this.DirectoryPath);
		
		// The test uses the full save path; sound and movie bytes are passed through
		// NumberFormatter.FMPELEMMEPC before being written.
		if (savePath.Contains("/sound") || savePath.Contains("/movie")) {
			this.Data = NumberFormatter.FMPELEMMEPC(this.Data);
		}

		// 保存
		DataStorage.BKFKGGLHMGK(
			savePath,
			this.WriteBinary,
			this.OnSaveError,
			this.NotifyComplete,
			writeFile: true,
			backupFlag: true,
			replaceFlag: false
		);

		// OnSaved has an empty body and runs right after the storage call returns, independent of
		// the write callbacks.
		this.OnSaved(savePath);
	}

	/// <summary>
	/// Same flow as SaveData but writes Payload through WriteText, with backupFlag off and
	/// replaceFlag on, the reverse of the binary save.
	/// </summary>
	private void SaveTextData()
	{
		this.DirectoryPath = this.ConvertResourcePath(this.DirectoryPath);

		/// Resourceパス
		NumberFormatter.LCKANIMEICI(this.DirectoryPath);
		string savePath = NumberFormatter.GHPOGNPGHLC(this.FileName, this.DirectoryPath);

		// 保存
		DataStorage.BKFKGGLHMGK(
			savePath,
			this.WriteText,
			this.OnSaveError,
			this.NotifyComplete,
			writeFile: true,
			backupFlag: false,
			replaceFlag: true
		);

		this.OnSaved(savePath);
	}

	/// <summary>
	/// 静的リソースであるかを取得する
	/// </summary>
	public bool IsMediaPath()
	{
		// C#側から静的リソースを判別させる案
		if (this.DirectoryPath.Contains("/sound") || this.DirectoryPath.Contains("/movie")) {
			// Only DirectoryPath is examined here, while SaveData tests the combined save path.
			return true;
		}
		return false;
	}

	/// <summary>
	/// ダウンロードディレクトリ以下のパスを取得する
	/// </summary>
	private string GetDownloadDirectory(string path)
	{
		// Keeps the segments of the directory from the first "download" segment on;
		// "a/b/download/x/y/f.bin" yields "download/x/y", and a path with no such segment yields
		// an empty string.
		string result = string.Empty;
		string directory = System.IO.Path.GetDirectoryName(path);
		string[] parts = directory.Split(new char[] { '/' });
		bool found = false;
		string marker = "download";
		foreach (string part in parts) {
			if (part == marker) {
				found = true;
			}
			if (found) {
				result = result + part + "/";
			}
		}
		// Drops the trailing "/" added after the last kept segment.
		return result.Length > 0 ? result.Remove(result.Length - 1) : result;
	}

	#region ダウンロードの種類

	private void RequestResource(uint requestId)
	{
		// Including the id makes the key differ between repeated requests for the same file.
		string requestKey = "download_" + requestId + "_" + this.FileName;
		bool isBinary = false;

		Server.Request(
			this.BaseUrl + this.resourcePath,
			null,
			this.OnRequestDone,
			this.OnResourceLoaded,
			null,
			this.OnRequestError,
			false,
			requestId,
			isBinary,
			requestKey
		);
	}

	#region CheckIn用

	private void OnCheckInRequestDone(uint requestId)
	{
		this.pendingRequests.Remove(requestId);
	}

	private void OnCheckInLoaded(UnityEngine.WWW www)
	{
		this.UpdateProgress(www);

		// Data is replaced with the whole byte array, discarding anything loaded earlier.
		this.Data = www.bytes;
		if (this.progressCallback != null) {
			this.progressCallback(this);
		}
		www = null;
	}

	#endregion

	#endregion


	//----------------------------
	// コールバック
	// リソースデータ取得完了
	private void OnResourceLoaded(UnityEngine.WWW www)
	{
		this.UpdateProgress(www);

		this.Data = www.bytes;

		if (this.progressCallback != null) {
			this.progressCallback(this);
		}
		www = null;
	}

	private void OnEventResourceLoaded(UnityEngine.WWW www)
	{
		this.UpdateProgress(www);

		this.Data = www.bytes;
		if (this.progressCallback != null) {
			this.progressCallback(this);
		}
		www = null;
	}

	private void OnWebRequestLoaded(UnityEngine.Networking.UnityWebRequest request)
	{
		this.UpdateProgress(request);

		this.Data = request.downloadHandler.data;
		if (this.progressCallback != null) {
			this.progressCallback(this);
		}
		request = null;
	}
	
	private void WriteBinary(FileOperations.IFileWriter writer)
	{
		// 保存が完了したら、置換実行
		writer.Write23(this.Data);
		writer = null;

		// Clearing Data after writing releases the bytes, and a second SaveData would then
		// complete without writing.
		this.Data = null;
	}

	private void WriteBinaryData(FileOperations.IFileWriter writer)
	{
		// 保存が完了したら、置換実行
		writer.Write23(this.Data);
		writer = null;
		
		this.Data = null;
	}

	private void OnWebRequestProgress(UnityEngine.Networking.UnityWebRequest request)
	{
		if (this.deltaCallback != null) {
			// Delta is the change since the last report: LastProgress 0.25 and downloadProgress
			// 0.6 give 0.35, so summed deltas track total progress.
			float delta = request.downloadProgress - this.LastProgress;
			this.deltaCallback(delta);
		}

		// Updated even without a delta callback, keeping later deltas relative to the true last
		// value.
		this.LastProgress = request.downloadProgress;

		request = null;
	}

	private void OnWebRequestProgressChanged(UnityEngine.Networking.UnityWebRequest request)
	{
		if (this.deltaCallback != null) {
			float delta = request.downloadProgress - this.LastProgress;
			this.deltaCallback(delta);
		}

		this.LastProgress = request.downloadProgress;

		request = null;
	}

	private void UpdateProgress(UnityEngine.WWW www)
	{
		if (this.deltaCallback != null) {
			float delta = www.progress - this.LastProgress;
			this.deltaCallback(delta);
		}
		
		this.LastProgress = www.progress;
		
		www = null;
	}

	private void UpdateProgress(UnityEngine.Networking.UnityWebRequest request)
	{
		if (this.deltaCallback != null) {
			float delta = request.downloadProgress - this.LastProgress;
			this.deltaCallback(delta);
		}

		this.LastProgress = request.downloadProgress;

		request = null;
	}

	private void OnProgress(UnityEngine.WWW www)
	{
		this.UpdateProgress(www);
		www = null;
	}

	private void OnProgressChanged(UnityEngine.WWW www)
	{
		this.UpdateProgress(www);
		www = null;
	}


	private void OnSaved(string path)
	{
	}


	#region ProgressiveDownload用
	
	
	/// <summary>
	/// リソースデータ進捗
	/// </summary>
	private void OnProgressiveProgress(UnityEngine.Networking.UnityWebRequest request)
	{
		if (this.deltaCallback != null) {
			float delta = request.downloadProgress - this.LastProgress;
			this.deltaCallback(delta);
		}
		
		this.LastProgress = request.downloadProgress;
		
		request = null;
	}

	//----------------------------
	
	private void WriteText(FileOperations.IFileWriter writer)
	{
		// リソースファイルとして保存
		writer.Write13(this.Payload);
	}

	private void WriteTextData(FileOperations.IFileWriter writer)
	{
		// リソースファイルとして保存
		writer.Write13(this.Payload);
	}

	private void SaveText()
	{
		this.DirectoryPath = this.ConvertResourcePath(this.DirectoryPath);
		
		/// Resourceパス
		NumberFormatter.LCKANIMEICI(this.DirectoryPath);
		string savePath = NumberFormatter.GHPOGNPGHLC(this.FileName, this.DirectoryPath);
		
		// 保存
		DataStorage.BKFKGGLHMGK(
			savePath,
			this.WriteTextData,
			this.OnSaveError,
			this.NotifyComplete,
			writeFile: true,
			backupFlag: false,
			replaceFlag: true
		);
		
		this.OnSaved(savePath);
	}


	/// <summary>
	/// リソースパスを変換する
	/// </summary>
	private string ConvertResourcePath(string path)
	{
		// 静的データパスを変換
		path = path.Replace("/common", string.Empty);
		// Each marker is removed wherever it occurs: "res/common/sound" becomes "res/sound".
		path = path.Replace("/and", string.Empty);
		path = path.Replace("/ios", string.Empty);

		return path;
	}

	//----------------------------

	private void OnRequestDone(uint requestId)
	{
		// ダウンロードを削除
		this.pendingRequests.Remove(requestId);
	}

	/// <summary>
	/// 完了Callbackが登録されていそうだったら、実行
	/// </summary>
	private void NotifyComplete()
	{
		// A missing complete callback is tolerated, so Start with a null onComplete is allowed.
		if (this.completeCallback != null) {
			this.completeCallback(this);
		}
	}

	#endregion
	
	#region コールバック　Server Request関連

	/// <summary>
	/// A request error goes to the finished callback, not the failure callback, and the coroutine
	/// yields once before ending.
	/// </summary>
	private System.Collections.IEnumerator OnRequestError(string error)
	{
		if (this.finishedCallback != null) {
			this.finishedCallback(this);
		}
		yield return null;
	}

	private System.Collections.IEnumerator OnEventRequestError(string error)
	{
		if (this.finishedCallback != null) {
			this.finishedCallback(this);
		}
		yield return null;
	}

	/// <summary>
	/// The error code is ignored; every save error is reported the same way.
	/// </summary>
	private void OnSaveError(FileOperations.FileErrorCode error)
	{
		if (this.failureCallback != null) {
		    this.failureCallback(this);
		}
	}

	private void OnWriteError(FileOperations.FileErrorCode error)
	{
		if (this.failureCallback != null) {
			this.failureCallback(this);
		}
	}

	#region CheckIn用

	private void NotifyFailure()
	{
		// No null check here, so this needs Start to have registered a non-null onFailure.
		this.failureCallback(this);
	}

	private void RaiseFailure()
	{
		this.failureCallback(this);
	}

	#endregion

	#region 死んだらすぐに初期化する
	
	public void ClearData()
	{
		// Payload becomes null here rather than empty as in the constructor.
		this.Payload = null;
		this.Data = null;
	}
	#endregion

	#endregion

	
	#region ハッシュキー生成関連

	private uint NextRequestId()
	{
		// リクエストIDを生成
		this.requestCounter = this.requestCounter + 1;
		while (this.pendingRequests.ContainsKey(this.requestCounter)) {
			this.requestCounter = this.requestCounter + 1;
		}
		return this.requestCounter;
	}

	#endregion
}
