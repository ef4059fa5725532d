using System.Collections.Generic;
using System.IO;
using UnityEngine.StandIn;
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
}
