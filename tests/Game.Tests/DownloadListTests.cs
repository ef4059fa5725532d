using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

[Collection("Engine")]
public class DownloadListTests
{
    static Dictionary<string, object> Entry(string path, long version)
    {
        return new Dictionary<string, object> { { "path", path }, { "file_version", version } };
    }

    [Fact]
    public void OnlyNewOrChangedFilesAreFetched()
    {
        Engine.Reset();
        Engine.DataFolder = Directory.CreateTempSubdirectory("player").FullName;
        Directory.CreateDirectory(Path.GetDirectoryName(ContentDownloader.ListFilePath));
        File.WriteAllText(ContentDownloader.ListFilePath,
            "{\"path\":\"a.json\",\"file_version\":1}\n{\"path\":\"b.json\",\"file_version\":2}\n{\"path\":\"a.json\",\"file_version\":3}\n");
        var downloader = new ContentDownloader();
        downloader.EnsureCacheLoaded(() => { });

        var noPath = new Dictionary<string, object> { { "file_version", 1L } };
        var list = new List<object> { Entry("a.json", 3), Entry("b.json", 1), Entry("c.json", 1), noPath };
        var kept = downloader.FilterChangedEntries(list);

        Assert.Equal(new object[] { list[1], list[2] }, kept);
    }

    // the tips table (S4): two tips of one category both stay, so the pager has them to turn between
    [Fact]
    public void EveryTipOfACategoryIsKept()
    {
        Engine.Reset();
        Engine.DataFolder = Directory.CreateTempSubdirectory("player").FullName;
        Directory.CreateDirectory(Path.Combine(NumberFormatter.GetDownloadDirectoryPath(), "tips"));
        File.WriteAllText(Path.Combine(NumberFormatter.GetDownloadDirectoryPath(), "tips", "mst_dl_txt.json"),
            "[{\"\":1,\"chara_name\":\"A\",\"start_time\":\"2026-01-01 00:00:00\",\"end_time\":\"2036-12-31 23:59:59\"},{\"\":1,\"chara_name\":\"B\",\"start_time\":\"2026-01-01 00:00:00\",\"end_time\":\"2036-12-31 23:59:59\"}]");
        MasterTable<CharacterTip>.Load(MasterLoadManager.MasterTableKind.eDlTxt, "mst_dl_txt", false, null);
        Assert.Equal(new[] { "A", "B" }, CharacterTip.FindActiveByCategory(1, true).ConvertAll(t => t.CharaName));
    }

    // the free-storage guard (S4): once a check found under 300 MB free, nothing is fetched and one storage popup
    // shows, however many frames pass; its Retry checks the drive again (this one has room) and the download goes on.
    // The check reads the real drive, so the short state is the one the check leaves (its flag), not a faked disk.
    [Fact]
    public void ADownloadWaitsWhileStorageIsShortAndRetryChecksTheDriveAgain()
    {
        var hooks = (Engine.PrefabBuilt, Engine.LivePart, Engine.OwnObjectPart, Engine.SceneTable);
        Engine.Reset();
        Host.Scenes.Install(new Host.Options { Data = Directory.CreateTempSubdirectory("player").FullName });
        try
        {
            Engine.Build<PopupManager>();
            Engine.Build<InputManager>();   // a popup registers its back key
            var download = new GameObject("DownloadOperator").AddComponent<DownloadOperator>();
            var pending = new List<object> { Entry("a.json", 1) };
            download.DownloadStart("http://127.0.0.1:9/", 1, (ok, id) => { }, null, null, pending);
            typeof(DownloadOperator).GetField("isStorageShort", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(download, true);
            for (int i = 0; i < 30; i++) Engine.Step();   // the popup is open
            Assert.Single(pending);
            var popup = Assert.Single(UnityEngine.Object.FindObjectsOfType<PopupMultiSelect>());
            T Part<T>(string name) => (T)typeof(PopupMultiSelect).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(popup);
            Assert.StartsWith("空き容量が足りません", Part<Text>("m_Text").text);
            popup.transform.Find("m_ButtonGridTrans/m_BaseButtonContent").GetComponent<Button>().OnPointerClick(null);   // Retry
            for (int i = 0; i < 30; i++) Engine.Step();
            Assert.Empty(pending);
        }
        finally
        {
            Engine.Reset();
            (Engine.PrefabBuilt, Engine.LivePart, Engine.OwnObjectPart, Engine.SceneTable) = hooks;
        }
    }

    // the guard reads the drive that holds the player's data, not "/": here a data folder on /dev/shm, its own drive
    [Fact]
    public void TheStorageGuardMeasuresTheDataDrive()
    {
        var hooks = (Engine.PrefabBuilt, Engine.LivePart, Engine.OwnObjectPart, Engine.SceneTable);
        Engine.Reset();
        Host.Scenes.Install(new Host.Options { Data = Directory.CreateDirectory("/dev/shm/player-" + System.Guid.NewGuid()).FullName });
        try
        {
            Assert.Equal(new DriveInfo("/dev/shm").AvailableFreeSpace / (1024 * 1024), ResourceManager.AvailableStorageMB);
        }
        finally
        {
            Engine.Reset();
            (Engine.PrefabBuilt, Engine.LivePart, Engine.OwnObjectPart, Engine.SceneTable) = hooks;
        }
    }
}
