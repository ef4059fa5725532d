using System.IO;
using System.Linq;
using Xunit;

public class ResumeAndMissionTests
{
    static Program ReturningWith(string from, string to)
    {
        var program = new Program();
        Assert.DoesNotContain("FAIL:", program.RunScript("Release", "new-player.txt"));
        string login = File.ReadAllText(Path.Combine(Program.Root, "stubs", "GameServer", "data", "common", "userLogin.json"));
        program.Reply("common/userLogin.json", login.Replace(from, to));
        return program;
    }

    static string[] PathsAfter(Program program, int skip)
    {
        return program.Server.Requests.Skip(skip).Select(r => r.Path).Where(p => !p.StartsWith("files/")).ToArray();
    }

    // S6: the comeback id is the battle mode: 1 battle, 2 pvp, 3 coop (eventRaid); the comeback reply is the battle's data,
    // played to its end: the mode's result, then the mode's menu
    [Theory]
    [InlineData(1, "battle/battleComeback", "battle/result", "battle/questList")]
    [InlineData(2, "pvp/battleComeback", "pvp/result", "pvp/battlePlayerList")]
    [InlineData(3, "eventRaid/battleComeback", "eventRaid/bossResult", "eventRaid/top")]
    public void ALoginWithAComebackIdResumesTheBattleOfItsMode(int mode, string comeback, string result, string menu)
    {
        using (var program = ReturningWith("\"battleComeBackID\":0", "\"battleComeBackID\":" + mode))
        {
            int before = program.Server.Requests.Count;
            string output = program.RunScript("Release", "resume.txt");
            Assert.DoesNotContain("FAIL:", output);
            Assert.Contains("PopupMultiSelect(Clone)/m_Title: \"- バトル再開\"", output);
            Assert.Contains("m_BattleUIMgr/m_HealPointText: \"1/2\" (frame", output);   // the reply's recoveryPoint/maxRecoveryPoint
            Assert.Contains("scene Battle", output.Substring(output.LastIndexOf("> until 1/2")));
            Assert.Equal(new[] { "common/userLogin", "common/getUserGameData", comeback, result, menu }, PathsAfter(program, before));
        }
    }

    // E2: after a raid battle the coop top is asked for the raid that the result reply names
    [Fact]
    public void AfterARaidBattleTheCoopTopIsAskedForTheResultsRaid()
    {
        using (var program = ReturningWith("\"battleComeBackID\":0", "\"battleComeBackID\":3"))
        {
            Assert.DoesNotContain("FAIL:", program.RunScript("Release", "resume.txt"));
            string top = System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(program.Server.Requests.Last(r => r.Path == "eventRaid/top").Form.Values.First()));
            Assert.Contains("&mstEventRaidID=1&", "&" + top + "&");
        }
    }

    // H5: beginnerMissionFlg 0 opens the beginner missions; claiming the cleared one shows the reward popup
    [Fact]
    public void ALoginWithBeginnerMissionsOpenThemAndAClaimShowsTheRewardPopup()
    {
        using (var program = ReturningWith("\"beginnerMissionFlg\":1", "\"beginnerMissionFlg\":0"))
        {
            int before = program.Server.Requests.Count;
            string output = program.RunScript("Release", "missions.txt");
            Assert.DoesNotContain("FAIL:", output);
            Assert.Contains("MissionItemBeginner1/m_MissionDescription text \"Win one PvP battle\"", output);
            Assert.Contains("MissionItemBeginner0/m_RewardNum text \"×50\"", output);
            Assert.Contains("PopupMultiSelect(Clone)/m_Title text \"ミッション達成\"", output);
            Assert.Contains("PopupMultiSelect(Clone)/m_Text text \"Received 50 stones\"", output);
            Assert.Equal(new[] { "common/userLogin", "mission/beginnerMissionList", "mission/receiveBeginnerMissionReward" }, PathsAfter(program, before));
        }
    }

    // a claim reply with fewer missions than the menu's rows still refreshes the rows it holds and shows the reward popup
    [Fact]
    public void AClaimReplyWithFewerMissionsThanRowsStillShowsTheRewardPopup()
    {
        using (var program = ReturningWith("\"beginnerMissionFlg\":1", "\"beginnerMissionFlg\":0"))
        {
            string reply = File.ReadAllText(Path.Combine(Program.Root, "stubs", "GameServer", "data", "mission", "receiveBeginnerMissionReward.json"));
            program.Reply("mission/receiveBeginnerMissionReward.json", reply.Substring(0, reply.IndexOf(",\n{\"mst_beginner_mission_detail_id\":103")) + reply.Substring(reply.IndexOf("],\"message\"")));
            string output = program.RunScript("Release", "missions.txt");
            Assert.DoesNotContain("FAIL:", output);
            Assert.Contains("PopupMultiSelect(Clone)/m_Text text \"Received 50 stones\"", output);
        }
    }

    // a background image the server can't give is asked for twice, then the beginner missions show without it
    [Fact]
    public void AMissingMissionBackgroundIsAskedForTwiceAndTheMissionsStillShow()
    {
        using (var program = ReturningWith("\"beginnerMissionFlg\":1", "\"beginnerMissionFlg\":0"))
        {
            string list = File.ReadAllText(Path.Combine(Program.Root, "stubs", "GameServer", "data", "mission", "beginnerMissionList.json"));
            program.Reply("mission/beginnerMissionList.json", list.Replace("\"background_image\":\"/files/mission/bg_01.png\"", "\"background_image\":\"/files/mission/missing.png\""));
            string output = program.RunScript("Release", "missions.txt");
            Assert.Contains("MissionItemBeginner1/m_MissionDescription text \"Win one PvP battle\"", output);
            Assert.Equal(2, program.Server.Requests.Count(r => r.Path == "files/mission/missing.png"));
        }
    }
}
