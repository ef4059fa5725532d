using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class LocalPushTests
{
    const string Data = "jp.clinks.lib.notification.NotificationData.new(";

    // a new player registers and downloads (with the reminder texts), then comes back to the home screen with
    // these BP/SP values in main/alwaysProcess, runs the extra commands there and leaves the app and comes back
    static string PauseAtHome(Program program, int bp, int bpMax, int sp, int spMax, params string[] atHome)
    {
        program.Reply("files/text/pushnotification.csv", "bpFullMessage,BPが全回復しました\nspFullMessage,SPが全回復しました\n");
        string list = File.ReadAllText(Path.Combine(program.ServerData, "download", "fileList.json"));
        program.Reply("download/fileList.json", Regex.Replace(list, @"\]\s*\}\s*\}\s*$", ",{\"path\":\"text/pushnotification.csv\",\"file_version\":1}]}}"));
        string home = File.ReadAllText(Path.Combine(program.ServerData, "main", "alwaysProcess.json"));
        foreach (var (key, value) in new[] { ("userBp", bp), ("userMaxBp", bpMax), ("userAp", sp), ("userMaxAp", spMax) })
            home = Regex.Replace(home, "\"" + key + "\":\\d+", "\"" + key + "\":" + value);
        program.Reply("main/alwaysProcess.json", home);

        program.Run("Release", File.ReadAllLines(Path.Combine(Program.Root, "host", "new-player.txt")));
        return program.Run("Release", new[] { "until ID: 60", "seconds 3", "call TitleMenu TitleMenu OnClickGameStart", "until お知らせ 15" }
            .Concat(atHome).Concat(new[] { "pause", "seconds 1", "resume" }).ToArray());
    }

    // the reminders scheduled at the pause: id -> (message, delay in seconds)
    static (string message, int delay)[] Scheduled(string output, int id)
    {
        string paused = output.Substring(output.IndexOf("paused"), output.IndexOf("resumed") - output.IndexOf("paused"));
        return Regex.Matches(paused, Regex.Escape(Data) + id + @", (.*), (\d+)\)").Select(m => (m.Groups[1].Value, int.Parse(m.Groups[2].Value))).ToArray();
    }

    [Fact]
    public void LeavingTheAppSchedulesTheBpAndSpFullRemindersAndComingBackCancelsThem()
    {
        using (var program = new Program())
        {
            string output = PauseAtHome(program, 4, 5, 20, 30);
            var bp = Assert.Single(Scheduled(output, 2));
            Assert.Equal("BPが全回復しました", bp.message);
            Assert.InRange(bp.delay, 1190, 1200);              // 1 BP missing: what is left of the 1200 s tick
            var sp = Assert.Single(Scheduled(output, 4));
            Assert.Equal("SPが全回復しました", sp.message);
            Assert.InRange(sp.delay, 1790, 1800);              // 10 SP missing: 9 whole 180 s ticks and the rest of this one
            string resumed = output.Substring(output.IndexOf("resumed"));
            Assert.Contains("NotificationManager.cancel(2)", resumed);
            Assert.Contains("NotificationManager.cancel(4)", resumed);
            Assert.DoesNotContain(Data, resumed);
        }
    }

    [Fact]
    public void TheDelayCountsTheMissingPointsAndAFullGaugeOrAKindSwitchedOffHasNoReminder()
    {
        using (var program = new Program())
        {
            string output = PauseAtHome(program, 5, 5, 1, 30);
            Assert.Empty(Scheduled(output, 2));                 // BP full: its reminder is only cancelled
            Assert.InRange(Assert.Single(Scheduled(output, 4)).delay, 5210, 5220);   // 29 missing: 180*28 + 180
        }
        using (var program = new Program())
        {
            // the game settings' BP switch off (saved with Decision): only the SP reminder is left
            string output = PauseAtHome(program, 1, 5, 20, 30,
                "call UnitySceneManager UnitySceneManager LoadMenu OptionGameOption null False", "seconds 2",
                "call OptionGameOption(Clone) OptionGameOption SetBpNoticeFlag 0", "call OptionGameOption(Clone) OptionGameOption OnDecision", "seconds 1");
            Assert.Empty(Scheduled(output, 2));
            Assert.InRange(Assert.Single(Scheduled(output, 4)).delay, 1790, 1800);
        }
    }
}
