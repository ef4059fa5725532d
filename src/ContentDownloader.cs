/*
 * Keeps a local list of downloaded content files and keeps it in step with the server. A start
 * method stores the close and progress handlers and a DownloadMode. EnsureCacheLoaded then reads
 * the list file into entries, keyed by each record's path, before the file list is requested from
 * download/fileList. FilterChangedEntries keeps only records that are new or whose file_version
 * differs. If any remain, a DownloadOperator fetches them and calls SaveEntry for each; otherwise
 * the flow goes straight to download/userUpdate. Once that update is acknowledged, or at once in
 * Voice mode, FinishDownload reports success through the stored close handler.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using MiniJSON;

public class ContentDownloader {
    const string ListFileName = "dllist.txt";
    const string ListKey = "dllist";

    /// <summary>
    /// The underlying values 0 to 5 are sent as downloadType in both server requests, so Short2
    /// goes out as 2 and Voice as 5; reordering members changes what the server receives.
    /// </summary>
    public enum DownloadMode
    {
        Normal,
        Short,
        Short2,
        Short3,
        Short4,
        Voice,
    }

    public delegate void CloseHandler(bool success);
    private DownloadOperator.ProgressCallback progressCallback;



    /// <summary>
    /// Each load replaces this dictionary with a new one rather than clearing it. EnsureCacheLoaded
    /// keys records by path, while LoadCache keys them by mst_card.
    /// </summary>
    private Dictionary<string, object> entries;
    private CloseHandler closeHandler;
    private DownloadOperator downloadOperator;

    private DownloadMode downloadMode;

    public delegate void ProgressHandler(float progress);
    public delegate void ResultHandler(bool success);

    //   コンテンツダウンロード
    public void StartDownloadList(CloseHandler onClose, DownloadOperator.ProgressCallback onProgress, DownloadMode mode = DownloadMode.Normal)
    {
        closeHandler = onClose;
        progressCallback = onProgress;
        downloadMode = mode;
        // The file list is requested only after the cache callback runs, so FilterChangedEntries
        // always sees a non-null entries.
        EnsureCacheLoaded(RequestFileList);
    }

    // 未ダウンロードデータダウンロード
    public void StartFromResponse(ScreenData response, CloseHandler onClose, DownloadOperator.ProgressCallback onProgress, DownloadMode mode = DownloadMode.Normal)
    {
        closeHandler = onClose;
        progressCallback = onProgress;
        downloadMode = mode;
        EnsureCacheLoaded(()=>ProcessDownloadList(response));
    }
    public void BeginFileList(ResultHandler onResult, ProgressHandler onProgress)
    {
        // Only the close handler is replaced here. onProgress is not stored, and downloadMode and
        // progressCallback keep whatever an earlier start call set.
        closeHandler = (success) => { if (onResult != null) onResult(success); };
        EnsureCacheLoaded(RequestFileList);
    }
    /// <summary>
    /// entries must already be loaded, by EnsureCacheLoaded or SetEntries, because it is read
    /// without a null check. Every item in fileList must be a Dictionary&lt;string, object&gt;, or
    /// the foreach cast throws.
    /// </summary>
    public List<object> FilterChangedEntries(List<object> fileList)
    {
        List<object> result = new List<object>();
        Dictionary<string, object> cached = entries;

        foreach(Dictionary<string, object> entry in fileList)
        {
            // Records without a path are dropped, since they cannot be matched against the cache
            // or saved under a key.
            if(entry.ContainsKey("path") == false)
            {
                continue;
            }

            string path = ParamReader.IOOLOPOFLPG<string>(entry, "path", null);
            if(cached.ContainsKey(path))
            {
                //dllist に存在していたら、ファイルバージョンの比較を行なって
                //同じだったらダウンロードリストから除外する.

                Dictionary<string, object> current = cached[path] as Dictionary<string, object>;

                // Example: the cache holds a.bin at version 3. An incoming a.bin at version 4 is
                // kept, one at version 3 is skipped, and b.bin, which is not cached, is kept by
                // the else branch.
                if (ParamReader.IOOLOPOFLPG<uint>(entry, "file_version", 0u) != ParamReader.IOOLOPOFLPG<uint>(current, "file_version", 0u))
                {
                    result.Add(entry);
                }
            }
            else
            {
                result.Add(entry);
            }
        }

        return result;
    }

    public void SetEntries(Dictionary<string, object> newEntries)
    {
        entries = newEntries;
    }

    private void ProcessDownloadList(ScreenData response)
    {
        // ダウンロードが必要なファイル情報リスト取得
        List<object> targets = FilterChangedEntries(response.Items);
        // If nothing changed, no DownloadOperator is created, and response.Count is reported
        // straight to download/userUpdate as the version.
        if (targets != null && targets.Count > 0)
        {
            BeginDownload (response.Title, response.Count, targets);
        }
        else
        {
            //更新対象が無かった場合.
            RequestUserUpdate(response.Count);
        }
    }

    public static void DeleteListFile()
    {
        string path = System.IO.Path.Combine(NumberFormatter.EAILKPIMPLM, ListFileName);

        if (DataStorage.FileExists(path))
        {
            DataStorage.DeleteFile(path);
        }
    }

    /// Gets the data list file path.
    /// 
    /// :returns:
    /// データリストファイルパス取得
    public static string ListFilePath
    {
        get {
            return System.IO.Path.Combine(NumberFormatter.EAILKPIMPLM, ListFileName);
        }
    }

    /// <summary>
    /// Every branch, whether missing file, read error, empty content or parsed content, ends by
    /// calling onComplete. A missing or unreadable list therefore behaves as an empty cache, so
    /// every server record is downloaded.
    /// </summary>
    public void EnsureCacheLoaded(System.Action onComplete)
    {
        //全データ取得
        string path = ListFilePath;
        string content = string.Empty;
        if(DataStorage.FileExists(path)) {
            DataStorage.JLAOKLGIMIN(path,
                (reader) => {
                    // The reader callback only captures the text. Parsing waits for the final
                    // callback, after reading has finished.
                    content = reader.ReadToEnd2();
                },
                (error) => {
                    entries = new Dictionary<string, object>();
                    onComplete();
                },
                () => {
                    if(string.IsNullOrEmpty(content)) {
                        entries = new Dictionary<string, object>();
                        onComplete();
                    }else {
                        ParsePathList(content);
                        onComplete();
                    }
                }, false);
        } else {
            entries = new Dictionary<string, object>();
            onComplete();
        }
    }

    /// <summary>
    /// Same flow as EnsureCacheLoaded, but the content goes through ParseCardList and the final
    /// argument to DataStorage.JLAOKLGIMIN is true.
    /// </summary>
    public void LoadCache(System.Action onComplete)
    {
        //全データ取得
        string path = ListFilePath;
        string content = string.Empty;
        if(DataStorage.FileExists(path)) {
            DataStorage.JLAOKLGIMIN(path,
                (reader) => {
                    content = reader.ReadToEnd2();
                },
                (error) => {
                    entries = new Dictionary<string, object>();
                    onComplete();
                },
                () => {
                    if(string.IsNullOrEmpty(content)) {
                        entries = new Dictionary<string, object>();
                        onComplete();
                    }else {
                        ParseCardList(content);
                        onComplete();
                    }
                }, true);
        } else {
            entries = new Dictionary<string, object>();
            onComplete();
        }
    }

    /// <summary>
    /// Handed to Api.Request as its retry routine. It reissues the request and ends at once, so any
    /// waiting between attempts is not done here.
    /// </summary>
    private IEnumerator RetryFileList()
    {
        RequestFileList();
        yield break;
    }

    void RequestFileList()
    {
        Hashtable parameters = new Hashtable();
        parameters["userID"] = UserSession.UserId;
        parameters["masterVersion"] = UserSession.IKHHDOEGDKI;
        parameters["deviceCd"] = BuildConfig.PlatformCode;
        // downloadMode is the value stored by the last start call.
        parameters["downloadType"] = (int)downloadMode;

        Api.Request("download/fileList", parameters, 
        OnFileListReceived, 
        RetryFileList);
    }

    private void OnFileListReceived(object response)
    {
        ScreenData data = new ScreenData(response);

        ProcessDownloadList (data);
    }

    private void FinishDownload()
    {
        //終了
        closeHandler(true);
        // Only the four Short modes send a tracking event tagged with the mode name; Normal and
        // Voice send nothing.
        switch(downloadMode)
        {
            case DownloadMode.Short:
                case DownloadMode.Short2:
                case DownloadMode.Short3:
                case DownloadMode.Short4:
                AppsFlyerTracker.SendPurchaseEvent (AppsFlyerTracker.TrackedEvent.af_patchdl, downloadMode.ToString());
                break;
            default:
                break;
        }
    }

    private void OnDownloadComplete(bool success, int version)
    {
        // The server is told about the new version before the operator's GameObject is destroyed.
        // That object was kept alive across scene loads by BeginDownload.
        RequestUserUpdate(version);
        if (downloadOperator != null)
        {
            Object.Destroy(downloadOperator.gameObject);
        }
    }
    private void ParseCardList(string text)
    {
        entries = new Dictionary<string, object>();

        // Split with a char array breaks the text at every occurrence of any single character in
        // that string, not at the whole word. Empty pieces are skipped below.
        string[] lines = text.Split("areaID".ToCharArray());

        for(int i = 0; i < lines.Length; i++)
        {
            if (string.IsNullOrEmpty(lines[i]))
            {
                continue;
            }
            Dictionary<string, object> item = Json.Deserialize(lines[i]) as Dictionary<string, object>;
            // Only records containing targetUserID are cached, keyed by their mst_card value.
            if (item.ContainsKey("targetUserID"))
            {
                string key = ParamReader.IOOLOPOFLPG<string>(item, "mst_card", null);
                entries[key] = item;
            }
        }
    }
    private void RequestUserUpdate(int version)
    {
            //音源のダウンロードの場合、統合ファイルのほうのリストは検証が無駄になるので直接渡してしまう
            if (downloadMode == DownloadMode.Voice)
            {
                //直接反映.
                FinishDownload();
                return;
            }

            Hashtable parameters = new Hashtable();
            parameters["userID"] = UserSession.UserId;
            parameters["masterVersion"] = UserSession.IKHHDOEGDKI;
            parameters["downloadVersion"] = version;
            parameters["downloadType"] = (int)downloadMode;
            
            // The retry lambda captures version, so a retried request reports the same value.
            Api.Request ("download/userUpdate", parameters, OnUserUpdated, () => RetryUserUpdate(version));
    }

    private IEnumerator RetryUserUpdate(int version)
    {
        RequestUserUpdate(version);
        yield break;
    }

    public void UploadCache(Dictionary<string, object> entry, System.Action completeCallback, System.Action<object> successCallback)
    {
        string serialized = string.Empty;
        // Rewrites the whole list from entries, one JSON object per line, in the format
        // ParsePathList reads back. Every value must be a Dictionary<string, object> for the cast
        // to succeed.
        foreach (object value in entries.Values)
        {
            serialized += Json.Serialize((Dictionary<string, object>)value) + "\n";
        }

        NumberFormatter.LCKANIMEICI(ListKey);

        string path = ListFilePath;
        MarkListFile(path);
        DataStorage.BKFKGGLHMGK(path, writer =>
        {
            //配布データ追加
            writer.Write13(serialized);
        }, error =>
        {
            successCallback(entry);
        }, () =>
        {
            completeCallback();
        }, true, false, false);
    }

    public void UploadTransferCache(Dictionary<string, object> entry, System.Action completeCallback, System.Action<object> successCallback)
    {
        string serialized = string.Empty;
        foreach (object value in entries.Values)
        {
            // Differs from UploadCache only in the text appended after each record and the key
            // passed to NumberFormatter.LCKANIMEICI.
            serialized += Json.Serialize((Dictionary<string, object>)value) + "skinship_transfer_popup_title";
        }

        NumberFormatter.LCKANIMEICI("back");

        string path = ListFilePath;
        MarkListFile(path);
        DataStorage.BKFKGGLHMGK(path, writer =>
        {
            writer.Write13(serialized);
        }, error =>
        {
            successCallback(entry);
        }, () =>
        {
            completeCallback();
        }, true, false, false);
    }
    public Dictionary<string,object> GetEntries()
    {
        // Both getters return the live dictionary, so changes a caller makes are visible to later
        // filtering and saving.
        return entries;
    }
    public Dictionary<string,object> GetCachedEntries()
    {
        return entries;
    }

    private void OnUserUpdated(object response)
    {
        FinishDownload();
    }
    public void StartDownload(CloseHandler onClose, DownloadOperator.ProgressCallback onProgress, DownloadMode mode = DownloadMode.Normal)
    {
        closeHandler = onClose;
        progressCallback = onProgress;
        downloadMode = mode;
        EnsureCacheLoaded(RequestFileList);
    }

    public bool HasListFile()
    {
        string path = System.IO.Path.Combine(NumberFormatter.EAILKPIMPLM, ListFileName);
        return DataStorage.FileExists(path);
    }

    public bool HasUnionIdFile()
    {
        string path = System.IO.Path.Combine(NumberFormatter.EAILKPIMPLM, "mst_union_id");
        return DataStorage.FileExists (path);
    }

    private void ParsePathList(string text)
    {
        entries = new Dictionary<string, object>();

        // SaveEntry appends a line per saved file, so one path can appear on several lines. Later
        // lines overwrite earlier ones, for example a.bin at version 3 followed by a.bin at
        // version 4 loads as version 4.
        string[] lines = text.Split("\n".ToCharArray());

        for(int i = 0; i < lines.Length; i++)
        {
            if(!string.IsNullOrEmpty(lines[i]))
            {
                Dictionary<string, object> item = Json.Deserialize(lines[i]) as Dictionary<string, object>;
                if(item.ContainsKey("path"))
                {
                    string path = ParamReader.IOOLOPOFLPG<string>(item, "path", null);
                    entries[path] = item;
                }
            }
        }
    }

    private void BeginDownload(string title, int version, List<object> files)
    {
        int downloadType = 5;

        // Only Short mode drives the screen gauge and passes downloadType 1 to the operator; all
        // other modes pass 5.
        if(downloadMode == DownloadMode.Short)
        {
            ScreenManager.IKJCHIACAJL.AddCount();
            ScreenManager.IKJCHIACAJL.ShowGauge();
            ScreenManager.IKJCHIACAJL.EKMEACJNFBD = 0f;
            ScreenManager.FNOHEOJKIOF = true;

            downloadType = 1;
        }

        // ダウンロード
        GameObject operatorObject = new GameObject();
        operatorObject.name = "DownloadOperator";
        // DontDestroyOnLoad keeps the operator alive if a scene changes mid-download.
        // OnDownloadComplete is what removes it.
        Object.DontDestroyOnLoad(operatorObject);
        downloadOperator = operatorObject.AddComponent<DownloadOperator>();
        // SaveEntry is handed over as the per-file save callback, so the in-memory list and the
        // file grow as each download finishes.
        downloadOperator.DownloadStart (title, version, OnDownloadComplete, progressCallback, SaveEntry, files, false, downloadType);
    }

    void SaveEntry(Dictionary<string,object> entry, System.Action completeCallback, System.Action<object> errorCallback)
    {
        string path = string.Empty;

        if (entry.ContainsKey("path"))
        {
            path = (string)entry["path"];
        }

        // The in-memory entry is replaced or added first, then the record is appended to the list
        // file instead of rewriting it. The file can therefore accumulate several lines per path
        // until UploadCache rewrites it.
        if(entries.ContainsKey(path))
        {
            entries[path] = entry;
        }
        else
        {
            entries.Add(path, entry);
        }

        NumberFormatter.LCKANIMEICI(ListKey);
        string line = Json.Serialize(entry);
        File.AppendAllText(ListFilePath, line + "\n", System.Text.Encoding.UTF8);

        MarkListFile(ListFilePath);
        // completeCallback runs synchronously, after the append has returned.
        completeCallback();
    }

    void MarkListFile(string path)
    {
    }
}
