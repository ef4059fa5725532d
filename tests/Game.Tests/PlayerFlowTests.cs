using System.IO;
using System.Linq;
using Xunit;

public class PlayerFlowTests
{
    static string Variant(string name, string file)
    {
        return File.ReadAllText(Path.Combine(Program.Root, "stubs", "GameServer", "data-variants", name, file));
    }

    [Fact]
    public void ANewPlayerRegistersDownloadsAndComesBackWithoutRegistering()
    {
        using (var program = Program.NewPlayer())
        {
            var first = program.Server.Requests.Select(r => r.Path).ToList();
            Assert.Equal(new[] { "common/userRegist", "download/fileList", "download/userUpdate" },
                first.Where(p => p.StartsWith("common/") || p.StartsWith("download/")));
            Assert.Contains(first, p => p.StartsWith("files/"));

            string output = program.RunScript("Release", "returning-player.txt");
            Assert.DoesNotContain("FAIL:", output);
            var second = program.Server.Requests.Skip(first.Count).Select(r => r.Path).ToList();
            Assert.Contains("common/userLogin", second);
            Assert.Contains("main/alwaysProcess", second);
            Assert.DoesNotContain("common/userRegist", second);
        }
    }

    [Fact]
    public void AReplyAskingForARetryIsResent()
    {
        using (var program = Program.NewPlayer())
        {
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
            program.Reply("common/userLogin.json", Variant("maintenance", "common/userLogin.json"));
            string output = program.RunScript("Release", "maintenance.txt");
            Assert.DoesNotContain("FAIL:", output);
            Assert.DoesNotContain(program.Server.Requests, r => r.Path == "main/alwaysProcess");
        }
    }
}
