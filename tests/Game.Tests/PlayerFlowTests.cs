using System.IO;
using System.Linq;
using Xunit;

public class PlayerFlowTests
{
    /// <summary>
    /// Reads an alternative reply from data-variants/name/file under the repository root, to be
    /// installed with Reply over the shipped data.
    /// </summary>
    static string Variant(string name, string file)
    {
        return File.ReadAllText(Path.Combine(Program.Root, "stubs", "GameServer", "data-variants", name, file));
    }

    [Fact]
    public void ANewPlayerRegistersDownloadsAndComesBackWithoutRegistering()
    {
        using (var program = Program.NewPlayer())
        {
            // Every path the new-player script requested, in order; its count is the offset that
            // separates the second run's requests.
            var first = program.Server.Requests.Select(r => r.Path).ToList();
            // the short download, then the first tutorial's character download
            Assert.Equal(new[] { "common/userRegist", "download/fileList", "download/userUpdate", "download/fileList", "download/userUpdate" },
                first.Where(p => p.StartsWith("common/") || p.StartsWith("download/")));
            // At least one files/ request shows that content was actually fetched, not just
            // listed.
            Assert.Contains(first, p => p.StartsWith("files/"));

            string output = program.RunScript("Release", "returning-player.txt");
            Assert.DoesNotContain("FAIL:", output);
            // Skipping first.Count leaves only the returning run's requests, which must log in and
            // reach home without registering again.
            var second = program.Server.Requests.Skip(first.Count).Select(r => r.Path).ToList();
            Assert.Contains("common/userLogin", second);
            Assert.Contains("main/alwaysProcess", second);
            Assert.DoesNotContain("common/userRegist", second);
        }
    }

    [Fact]
    public void APlayerWhoFinishedEveryTutorialIsRoutedHome()
    {
        using (var program = Program.NewPlayer())
        {
            // tutorialProgress 999999 and every dialog tutorial flag set to 1 mark all tutorials
            // done, so the returning script must reach the home request main/alwaysProcess.
            program.Reply("common/userLogin.json", "{\"code\":0,\"serverTime\":\"2026-12-14 06:00:00\",\"masterVersion\":1,\"result\":{\"isLoginBonusFlg\":0,\"battleComeBackID\":0,\"tutorialProgress\":999999,\"dialogTurtorialProgress\":\"1,1,1,1,1,1,1,1,1,1,1\",\"beginnerMissionFlg\":1}}");
            string output = program.RunScript("Release", "returning-player.txt");
            Assert.DoesNotContain("FAIL:", output);
            Assert.Contains(program.Server.Requests, r => r.Path == "main/alwaysProcess");
        }
    }

    [Fact]
    public void RepairingTheDataFromTheTitleDownloadsEveryFileAgain()
    {
        using (var program = Program.NewPlayer())
        {
            var files = program.Server.Requests.Where(r => r.Path.StartsWith("files/")).Select(r => r.Path).ToList();
            // The request count before the repair script marks where its requests begin.
            int before = program.Server.Requests.Count;
            string output = program.RunScript("Release", "repair.txt");
            Assert.DoesNotContain("FAIL:", output);
            // The percentage text starting at "0%" shows the download screen was entered afresh.
            Assert.Contains("DownloadScene/m_DownloadMenu/m_DLPercentage text \"0%\"", output);
            Assert.Matches(@"m_TipsPage/m_(Chara|Hint)TipsPrefab\(Clone\) \[TipsPageItem\]", output);   // the category is drawn at random
            var again = program.Server.Requests.Skip(before).Select(r => r.Path).ToList();
            // Both lists are sorted, so order is ignored but each path must appear as often as in
            // the first download.
            Assert.Equal(files.OrderBy(f => f), again.Where(p => p.StartsWith("files/")).OrderBy(f => f));
            // Only these prefixes are kept, and they must come in this order: the file list and
            // update, then login, then home.
            Assert.Equal(new[] { "download/fileList", "download/userUpdate", "common/userLogin", "main/alwaysProcess" },
                again.Where(p => p.StartsWith("download/") || p.StartsWith("common/userLogin") || p.StartsWith("main/")));
        }
    }

    [Fact]
    public void AReplyAskingForARetryIsResent()
    {
        using (var program = Program.NewPlayer())
        {
            // The ".1" suffix makes the retry variant answer only the first userLogin, so the
            // resent request gets the shipped reply and two login requests are expected.
            program.Reply("common/userLogin.1.json", Variant("retry", "common/userLogin.1.json"));
            string output = program.RunScript("Release", "retry.txt");
            Assert.DoesNotContain("FAIL:", output);
            Assert.Equal(2, program.Server.Requests.Count(r => r.Path == "common/userLogin"));
        }
    }

    [Fact]
    public void AMaintenanceReplyReturnsToTheTitle()
    {
        using (var program = Program.NewPlayer())
        {
            // This variant answers every userLogin, so the session must never request
            // main/alwaysProcess.
            program.Reply("common/userLogin.json", Variant("maintenance", "common/userLogin.json"));
            string output = program.RunScript("Release", "maintenance.txt");
            Assert.DoesNotContain("FAIL:", output);
            Assert.DoesNotContain(program.Server.Requests, r => r.Path == "main/alwaysProcess");
        }
    }
}
