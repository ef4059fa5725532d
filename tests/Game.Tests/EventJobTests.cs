using System.Linq;
using Xunit;

public class EventJobTests
{
    // a returning player's news page sends the event link; `script` then runs the screen's tabs. Returns (first run, second run)
    // where the second run answers the top request with `second` (path, reply).
    static (string, string, string[]) TwoVisits(string script, string path, string second)
    {
        using (var program = new Program())
        {
            Assert.DoesNotContain("FAIL:", program.RunScript("Release", "new-player.txt"));
            int skip = program.Server.Requests.Count;
            string first = program.RunScript("Release", script);
            string[] paths = program.Server.Requests.Skip(skip).Select(r => r.Path).Where(p => !p.StartsWith("files/")).ToArray();
            program.Reply(path + ".json", second);
            return (first, program.RunScript("Release", script), paths);
        }
    }

    static string Section(string output, string command)
    {
        int i = output.IndexOf("> " + command);
        int j = output.IndexOf("\n> ", i + 1);
        return j < 0 ? output.Substring(i) : output.Substring(i, j - i);
    }

    [Fact]
    public void CoopTopShowsPointsRankPeriodBadgesAndItsTabsOpenTheirScreens()
    {
        const string M = "MenuCoopMain(Clone)/";
        var (first, second, paths) = TwoVisits("coop.txt", "eventRaid/top", "{\"code\":0,\"result\":{"
            + "\"eventRaidData\":{\"mst_event_raid_id\":1,\"event_time\":\"1/1 - 1/2\",\"eventPeriodType\":2,\"open_event_story_flg\":0,\"background_image\":\"bg.png\",\"rule_image\":\"/rule/1.png\"},"
            + "\"userPoint\":{\"point\":7,\"nextPoint\":3,\"rank\":0,\"aggregateFlg\":1,\"rankingRewardBadge\":1},\"appearBossFlg\":0}}");
        Assert.Equal(new[] { "common/userLogin", "main/alwaysProcess", "common/infolist", "common/readInfo", "eventRaid/top", "eventRaid/ranking" }, paths.Take(6));
        string top = Section(first, "tree MenuCoopMain");
        Assert.Contains(M + "m_PersonPointText text \"1,200<size=36>pt</size>\"", top);
        Assert.Contains(M + "m_PersonNextPointText text \"次の報酬まで300pt\"", top);
        Assert.Contains(M + "m_RankingText text \"15位\"", top);
        Assert.Contains(M + "m_EventPeriodText text \"12/10 00:00 - 12/24 23:59\"", top);
        Assert.Contains(M + "m_PersonRewardIcon", top);            // the point-reward badge; the ranking badge is off
        Assert.DoesNotContain(M + "m_RankingRewardIcon", top);
        Assert.Contains(M + "m_BossButton", top);
        Assert.Contains(M + "m_BannerImage", top);                 // the Start period shows the banner and opens the quest button
        Assert.Contains(M + "m_QuestButton button\n", top);
        Assert.Contains("PopupEventRule(Clone)/m_PagingGrid/m_Image(Clone)", Section(first, "tree PopupEventRule"));
        Assert.Contains("m_Root/MenuRanking(Clone) [MenuRanking]", Section(first, "tree MenuRanking"));
        // the second reply: tallying, the View period (no banner, closed quest and story), the ranking badge, no boss
        string after = Section(second, "tree MenuCoopMain");
        Assert.Contains(M + "m_RankingText text \"集計中\"", after);
        Assert.Contains(M + "m_RankingRewardIcon", after);
        Assert.DoesNotContain(M + "m_PersonRewardIcon", after);
        Assert.DoesNotContain(M + "m_BossButton", after);
        Assert.DoesNotContain(M + "m_BannerImage", after);
        Assert.Contains(M + "m_QuestButton button(not interactable)", after);
        Assert.Contains(M + "m_StoryButton button(not interactable)", after);
    }

    // the rule popup (two pages) pages on, and once that move has settled, back: page 1 with only the right arrow
    [Fact]
    public void TheRulePopupPagesOnAndBack()
    {
        using (var program = Program.NewPlayer())
        {
            var lines = System.IO.File.ReadAllLines(System.IO.Path.Combine(Program.Root, "host", "coop.txt")).TakeWhile(l => l != "tree PopupEventRule(Clone)").ToList();
            lines.AddRange(new[] { "call PopupEventRule(Clone) PopupEventRule ShiftPage 1", "seconds 1", "call PopupEventRule(Clone) PopupEventRule ShiftPage -1", "seconds 1", "tree PopupEventRule(Clone)" });
            string rule = program.Run("Release", lines.ToArray()).Split("> tree").Last();
            Assert.Contains("PopupEventRule(Clone)/m_RightArrow", rule);
            Assert.DoesNotContain("PopupEventRule(Clone)/m_LeftArrow", rule);
        }
    }

    [Fact]
    public void UnionTopShowsPeriodCrestPointsAndRankingsAndItsButtonsOpenTheirScreens()
    {
        const string M = "UnionBattleMainMenu(Clone)/";
        var (first, second, paths) = TwoVisits("union.txt", "eventSupporter/top", "{\"code\":0,\"result\":{\"mstEvent\":{\"displayType\":1,\"status\":10,"
            + "\"eventSupporterData\":{\"mst_event_supporter_id\":1,\"event_time\":\"1/1 - 1/2\"},\"eventUserData\":{},\"eventUnionData\":{}}}}");
        Assert.Equal(new[] { "common/userLogin", "main/alwaysProcess", "common/infolist", "common/readInfo", "eventSupporter/top", "eventSupporter/userRanking" }, paths.Take(6));
        string top = Section(first, "tree UnionBattleMainMenu");
        Assert.Contains(M + "m_EventPeriodLbl text \"12/12 00:00 - 12/26 23:59\"", top);
        Assert.Contains(M + "m_UserUnionNameLbl text \"Union A個人貢献度：\"", top);
        Assert.Contains(M + "m_UserUnionPointLbl text \"52000pt\"", top);
        Assert.Contains(M + "m_PeriodTypeLbl text \"（前半）\"", top);
        Assert.Contains(M + "m_UserRankingLbl text \"8<size=36>位</size>\"", top);
        Assert.Contains(M + "m_UserRaningGetPointLbl text \"3400pt\"", top);
        Assert.Contains(M + "m_UserRaningNextPointLbl text \"600pt\"", top);
        Assert.Contains(M + "m_CrestImg", top);
        Assert.Contains(M + "m_RewardListReceiveBadge", top);
        Assert.DoesNotContain(M + "m_UnionRankingRewardReceiveBadge", top);
        // the union ranking rows in the reply's order (Union B first), with their totals
        int b = top.IndexOf("m_UnionNameLbl text \"Union B\""), a = top.IndexOf("m_UnionNameLbl text \"Union A\"");
        Assert.True(b > 0 && a > b);
        Assert.Contains("m_TotalPointLbl text \"総合61000pt\"", top);
        Assert.DoesNotContain(M + "m_UnionSelectBtnObj", top);       // chosen: no union-select button
        Assert.Contains("PopupEventRule(Clone)/m_PagingGrid/m_Image(Clone)", Section(first, "tree PopupEventRule"));
        Assert.Contains("m_Root/MenuRanking(Clone) [MenuRanking]", Section(first, "tree MenuRanking"));
        // the second reply: no union chosen yet: the union-select button instead of rankings and points
        string after = Section(second, "tree UnionBattleMainMenu");
        Assert.Contains(M + "m_UnionSelectBtnObj", after);
        Assert.DoesNotContain(M + "m_UnionRankingRootObj", after);
        Assert.DoesNotContain("m_UnionNameLbl text \"Union B\"", after);
    }
    // E5: the story button opens the event's story list (eventType 4), the battle button its stage battles (event quests)
    [Fact]
    public void UnionTopStoryAndBattleButtonsOpenTheEventsStoriesAndQuests()
    {
        using (var program = Program.NewPlayer())
        {
            int skip = program.Server.Requests.Count;
            string output = program.Run("Release", System.IO.File.ReadAllLines(System.IO.Path.Combine(Program.Root, "host", "union.txt")).Take(10).Concat(new[] {
                "call UnionBattleMainMenu(Clone) UnionBattleMainMenu OnEventStory", "seconds 4", "tree MenuEventStorySelect(Clone)", "press CommonUI/m_ButtonGroup/Back", "seconds 5",
                "call UnionBattleMainMenu(Clone) UnionBattleMainMenu OnEventBattle", "seconds 4", "tree MenuStageBattleSelect(Clone)" }).ToArray());
            Assert.DoesNotContain("FAIL:", output);
            Assert.Contains("m_Root/MenuEventStorySelect(Clone) [MenuEventStory]", output);
            Assert.Contains("m_Root/MenuStageBattleSelect(Clone) [MenuStageBattleSelect]", output);
            Assert.Equal(new[] { "eventSupporter/top", "story/eventStoryList", "eventSupporter/top", "battle/questList" },
                program.Server.Requests.Skip(skip).Select(r => r.Path).Where(p => p.StartsWith("eventSupporter/top") || p.StartsWith("story/") || p.StartsWith("battle/")));
        }
    }

    [Fact]
    public void EventRecordsReadTheirShapes()
    {
        // coop: the background name is cut at its first dot, the rule pages are a comma list, a missing story flag means open
        var raid = new EventRaidInfo(new DataReader(MiniJSON.Json.Deserialize("{\"background_image\":\"bg_a.x.png\",\"rule_image\":\"/r/1.png,/r/2.png\"}")));
        Assert.Equal("bg_a", raid.BackgroundImage);
        Assert.Equal(new[] { "/r/1.png", "/r/2.png" }, raid.RuleImages);
        Assert.True(raid.OpenEventStory);
        // union: null script lines are dropped, the centre period is read under "centerPriod"
        var union = new EventDataSet(MiniJSON.Json.Deserialize("{\"displayType\":2,\"status\":30,\"advScript\":[\"a\",null,\"b\"],\"centerPriod\":2}"));
        Assert.Equal(new[] { "a", "b" }, union.ScriptLines);
        Assert.Equal(ProfileData.TimingPhase.AFTER, union.CenterPeriod);
        Assert.Equal(EventDataSet.DisplayType.TOP, union.Display);
    }
}
