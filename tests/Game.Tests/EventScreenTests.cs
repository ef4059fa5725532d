using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Xunit;

public class EventScreenTests
{
    const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

    // runs a job's script on a new player (`extra` commands after it), then again after `change` gave the server other
    // replies; returns both outputs and the request paths (downloads left out) of each run
    static (string first, string second, string[] paths1, string[] paths2) TwoInputs(string script, Action<Program> change, params string[] extra)
    {
        using (var program = Program.NewPlayer())
        {
            string[] commands = File.ReadAllLines(Path.Combine(Program.Root, "host", script)).Concat(extra).ToArray();
            int skip = program.Server.Requests.Count;
            string first = program.Run("Release", commands);
            string[] paths1 = Paths(program, ref skip);
            change(program);
            string second = program.Run("Release", commands);
            return (first, second, paths1, Paths(program, ref skip));
        }
    }
    static string[] Paths(Program program, ref int skip)
    {
        var paths = program.Server.Requests.Skip(skip).Select(r => r.Path).Where(p => !p.StartsWith("files/")).ToArray();
        skip = program.Server.Requests.Count;
        return paths;
    }
    static string Shipped(string file) => File.ReadAllText(Path.Combine(Program.Root, "stubs", "GameServer", "data", file));
    // the output of the n-th run of a command
    static string Section(string output, string command, int n = 1)
    {
        int i = -1;
        for (int k = 0; k < n; k++) i = output.IndexOf("> " + command, i + 1);
        int j = output.IndexOf("\n> ", i + 1);
        return j < 0 ? output.Substring(i) : output.Substring(i, j - i);
    }

    [Fact]
    public void RaidBossShowsBossHpAndCountdownAndFightsOrLacksStaminaOrRetreats()
    {
        const string R = "MenuCoopRaid(Clone)/";
        string limit = DateTime.Now.AddDays(1).AddHours(5).AddMinutes(30).ToString("yyyy-MM-dd HH:mm:ss");
        var (first, second, paths1, paths2) = TwoInputs("raid-boss.txt", p => p.Reply("eventRaid/bossAppear.json", Shipped("eventRaid/bossAppear.json")
                .Replace("\"limit_time\":\"2026-12-13 23:00:00\"", "\"limit_time\":\"" + limit + "\"").Replace("\"raid_boss_type\":0", "\"raid_boss_type\":1")
                .Replace("\"result\":{", "\"result\":{\"userData\":{\"userID\":100001,\"userAp\":0,\"userMaxAp\":30},")),
            "call MenuCoopRaid(Clone) MenuCoopRaid OnClickRetreat", "seconds 1", "call PopupMultiSelect(Clone) PopupBase OnClickDialog 1", "seconds 4", "tree MenuCoopMain(Clone)");
        string boss = Section(first, "tree MenuCoopRaid");
        Assert.Contains(R + "m_BossName text \"Red Ogre\"", boss);
        Assert.Contains(R + "m_BossLv text \"Lv12\"", boss);
        Assert.Contains(R + "m_BossHPGauge/m_SliderValuelbl text \"4,500/6,000\"", boss);
        Assert.Contains(R + "m_BossHPGauge/m_Slider slider 0.75", boss);
        Assert.Contains(R + "m_EscapeTimeText text \"00 : 00 : 00\"", boss);     // escaped: the countdown stops at 0
        Assert.DoesNotContain(R + "m_SpecialBossDispRoot", boss);
        Assert.Contains("scene Battle", first);                                  // stamina 20, a deck of two cards: the fight starts
        Assert.Equal(new[] { "eventRaid/top", "eventRaid/bossAppear", "eventRaid/bossGenerator" }, paths1.SkipWhile(p => p != "eventRaid/top").Take(3));
        // a special boss with a day and 5.5 hours left (days are not shown), no stamina: the lack popup, no battle; retreat → giveup → coop top
        string special = Section(second, "tree MenuCoopRaid");
        Assert.Matches("m_EscapeTimeText text \"05 : (29|30) : \\d\\d\"", special);
        Assert.Contains(R + "m_SpecialBossDispRoot", special);
        Assert.Contains(R + "m_BossEffect1", special);
        Assert.Contains("PopupRecovery(Clone) [PopupRecovery", Section(second, "tree\n"));
        Assert.DoesNotContain("eventRaid/bossGenerator", paths2);
        Assert.Equal(new[] { "eventRaid/bossAppear", "eventRaid/giveup", "eventRaid/top" }, paths2.SkipWhile(p => p != "eventRaid/bossAppear"));
        Assert.Contains("m_Root/MenuCoopMain(Clone) [MenuCoopMain]", Section(second, "tree MenuCoopMain"));
    }

    [Fact]
    public void RaidRewardListsShowButtonStatesAndAClaimShowsItsMessageOrPlaysItsStory()
    {
        const string P = "m_PointList/m_ContentRect/m_PointListItem(Clone)/";
        var (first, second, paths1, paths2) = TwoInputs("raid-rewards.txt", p => p.Reply("eventRaid/userReward.json", Shipped("eventRaid/userReward.json")
                .Replace("\"receive_type\":2,\"present_type\":2,\"present_value\":3,\"present_count\":10", "\"receive_type\":2,\"present_type\":8,\"present_value\":12,\"present_count\":1")),
            "call PopupMultiSelect(Clone) PopupBase OnClickDialog 1", "seconds 5");
        string lists = Section(first, "tree MenuCoopReward");
        Assert.Contains("MenuCoopReward(Clone)/m_Period text \"12/10 00:00 - 12/31 23:59\"", lists);   // the point tab's period
        Assert.Contains(P + "m_PtText text \"500pt達成\"", lists);
        Assert.Contains(P + "m_NameText text \"BP回復薬  5\"", lists);                         // the name waits for the (blank) picture
        Assert.Contains(P + "m_NameText text \"Card A  1\"", lists);
        Assert.Contains(P + "m_ButtonText text \"受け取り済み\"\n", lists);
        Assert.Contains(P + "m_PtText text \"1000pt達成\"", lists);
        Assert.Contains(P + "m_ButtonText text \"受け取る\"\n", lists);
        Assert.Contains(P + "m_PtText text \"2000pt達成\"", lists);
        Assert.Contains(P + "m_ButtonText text \"未達成\"\n", lists);
        Assert.Equal(2, lists.Split(P + "m_Button button(not interactable)").Length - 1);   // only the reached, unclaimed one can be pressed
        Assert.Contains("m_RankingListItem(Clone)/m_RankingText text \"11位～100位\"", lists);
        Assert.Contains("ToggleContents1 [ToggleContents] toggle on", lists);
        string claimed = Section(first, "tree MenuCoopReward(Clone)\n", 2);
        Assert.Contains("PopupMultiSelect(Clone)/m_Text text \"Item A ×10 を受け取りました\"", claimed);
        Assert.Equal(3, claimed.Split(P + "m_Button button(not interactable)").Length - 1);
        Assert.Equal(new[] { "eventRaid/top", "eventRaid/userReward", "eventRaid/receiveReward" }, paths1.SkipWhile(p => p != "eventRaid/top"));
        // a story reward: Yes plays its story
        Assert.Equal(new[] { "eventRaid/userReward", "eventRaid/receiveReward", "story/selectEvent" }, paths2.SkipWhile(p => p != "eventRaid/userReward"));
        Assert.Contains("scene Story", second);
    }

    [Fact]
    public void RaidOverallRewardOpensFromTheCoopTopWithItsDataAndClaims()
    {
        const string L = "MenuCoopAllReward(Clone)/m_List/m_ContentRect/m_ListItem(Clone)/";
        var (first, second, paths1, paths2) = TwoInputs("raid-all-reward.txt",
            p => p.Reply("eventRaid/allReward.json", "{\"code\":0,\"result\":{\"point_receive_time\":\"12/11 00:00 - 12/30 23:59\",\"rewardList\":[]}}"));
        string list = Section(first, "tree MenuCoopOverallReward");
        Assert.Contains("MenuCoopAllReward(Clone)/m_PeriodText text \"12/10 00:00 - 12/24 23:59\"", list);   // the top's event dates
        Assert.Contains("MenuCoopAllReward(Clone)/m_RewardPeriodText text \"12/10 00:00 - 12/31 23:59\"", list);
        Assert.Contains(L + "m_PtText text \"100000pt達成\"", list);
        Assert.Contains(L + "m_NameText text \"BP回復薬  20\"", list);   // the name, once the (blank) picture is loaded
        Assert.Contains(L + "m_ButtonText text \"受け取る\"", list);
        Assert.Contains(L + "m_PtText text \"500000pt達成\"", list);
        Assert.Contains(L + "m_ButtonText text \"未達成\"", list);
        Assert.DoesNotContain("m_NotListText", list);
        string claimed = Section(first, "tree\n");
        Assert.Contains("PopupMultiSelect(Clone)/m_Text text \"報酬を受け取りました\"", claimed);
        Assert.Contains(L + "m_ButtonText text \"受け取り済み\"", claimed);
        Assert.Equal(new[] { "eventRaid/top", "eventRaid/allReward", "eventRaid/receiveReward" }, paths1.SkipWhile(p => p != "eventRaid/top"));
        // no rewards: the empty text and the other receive period
        string empty = Section(second, "tree MenuCoopOverallReward");
        Assert.Contains("MenuCoopAllReward(Clone)/m_NotListText", empty);
        Assert.Contains("m_RewardPeriodText text \"12/11 00:00 - 12/30 23:59\"", empty);
        Assert.DoesNotContain("m_ListItem(Clone)", empty);
        Assert.Equal(new[] { "eventRaid/top", "eventRaid/allReward" }, paths2.SkipWhile(p => p != "eventRaid/top"));
    }

    [Fact]
    public void RankingsShowThePlayersBandWithThePageAboveAndTheBandPopup()
    {
        const string L = "MenuRanking(Clone)/m_List/m_ContentRect/";
        string first, second, pageAbove;
        string[] paths1, paths2;
        using (var program = Program.NewPlayer())   // the coop ranking, then the union battle's
        {
            int skip = program.Server.Requests.Count;
            first = program.RunScript("Release", "rankings.txt");
            paths1 = Paths(program, ref skip);
            pageAbove = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(program.Server.Requests.Where(r => r.Path == "eventRaid/ranking").ElementAt(1).Form.Values.First()));
            second = program.RunScript("Release", "union.txt");
            paths2 = Paths(program, ref skip);
        }
        string coop = Section(first, "tree MenuRanking");
        Assert.Contains(L + "0/m_NameText text \"Player 1\"", coop);   // rank 1 (up_limit: no page above) is listed
        Assert.Contains("&rank=1&", "&" + pageAbove);                       // the page above rank 1 asks the band start
        Assert.Contains(L + "2/m_NameText text \"Taro\"", coop);
        Assert.Contains(L + "2/m_PointText text \"4700pt\"", coop);
        Assert.Contains(L + "3/m_RankText text \"4位\"", coop);
        Assert.Contains(L + "4/m_RankText text \"5位\"", coop);
        Assert.Contains("m_PointDispText text \"獲得ポイント\"", coop);
        string sort = Section(first, "tree PopupRankingSort");
        Assert.Contains("m_Grid/m_ItemObj(Clone)/m_Title text \"自分の順位\"", sort);
        Assert.Contains("m_Grid/m_ItemObj(Clone)/m_Title text \"1位～100位\"", sort);
        Assert.Contains("m_Grid/m_ItemObj(Clone)/m_Title text \"101位～1,000位\"", sort);
        // the player's band first, then the page above it
        Assert.Equal(new[] { "eventRaid/top", "eventRaid/ranking", "eventRaid/ranking" }, paths1.SkipWhile(p => p != "eventRaid/top").Take(3));
        // the union ranking: the player (102位) is in 101～1000, so 99位 and 100位 are left out
        string union = Section(second, "tree MenuRanking");
        Assert.Contains(L + "1/m_RankText text \"102位\"", union);
        Assert.Contains(L + "1/m_NameText text \"Taro\"", union);
        Assert.Contains("m_PointDispText text \"総合ポイント\"", union);
        Assert.DoesNotContain("\"100位\"", union);
        Assert.DoesNotContain("Member 99", union);
        Assert.Contains("eventSupporter/userRanking", paths2);
    }

    // E4: a band whose first row has a page above: after the merge the list asks for rows above the first (negative
    // indexes), which are left as they are
    [Fact]
    public void ABandWithAPageAboveMergesWithoutFailing()
    {
        using (var program = Program.NewPlayer())
        {
            program.Reply("eventRaid/ranking.3.json", Shipped("eventRaid/ranking.json").Replace("\"rank\":", "\"rank\":10").Replace("\"up_limit\":1", "\"up_limit\":0"));
            var commands = File.ReadAllLines(Path.Combine(Program.Root, "host", "rankings.txt")).Concat(new[] {
                "call PopupRankingSort(Clone) PopupRankingSort OnItemClick 2", "seconds 3", "tree MenuRanking(Clone)" });
            string output = program.Run("Release", commands.ToArray());
            Assert.DoesNotContain("Exception", output);
            Assert.Contains("m_RankText text \"101位\"", Section(output, "tree MenuRanking", 2));
        }
    }

    // E4: the player at the band's fifth row: the list scrolls to it and asks the page below, whose rows are added to
    // the list's length only; its width stays
    [Fact]
    public void APageAddedBelowKeepsTheListsWidth()
    {
        using (var program = Program.NewPlayer())
        {
            program.Reply("eventRaid/ranking.json", Shipped("eventRaid/ranking.json").Replace("\"userRecordID\":3,\"userRank\":3", "\"userRecordID\":5,\"userRank\":5"));
            var commands = File.ReadAllLines(Path.Combine(Program.Root, "host", "rankings.txt")).TakeWhile(l => !l.StartsWith("tree")).Concat(new[] {
                "seconds 5", "call MenuRanking(Clone)/m_List/m_ContentRect RectTransform get_sizeDelta" });
            string output = program.Run("Release", commands.ToArray());
            Assert.True(program.Server.Requests.Count(r => r.Path == "eventRaid/ranking") > 2);   // the page below was asked
            Assert.Contains("get_sizeDelta -> (100.0, ", output);
        }
    }

    [Fact]
    public void UnionSelectPagesThroughSixUnionsAndConfirmsThePickedOne()
    {
        const string G = "m_PageGridLayout/m_SelectItem(Clone)/";
        var (first, second, paths1, _) = TwoInputs("union-select.txt",
            p => p.Reply("eventSupporter/top.json", Shipped("eventSupporter/top.json").Replace("\"centerPriod\":1", "\"centerPriod\":2")));
        string page = Section(first, "tree MenuUnionSelect");
        Assert.Contains(G + "m_ArmyNameText text \"織田<size=30>軍</size>\"", page);
        Assert.Contains(G + "m_DiscText text \"Union A: swift riders\"", page);
        Assert.Equal(6, page.Split("m_ButtonGroup/m_Icon(Clone) [ArmyIcon]").Length - 1);   // a tab per union
        string wrapped = Section(first, "tree m_PageGridLayout");                           // one page left of the first: the sixth
        Assert.Contains(G + "m_ArmyNameText text \"伊達<size=30>軍</size>\"", wrapped);
        Assert.Contains(G + "m_DiscText text \"Union F: night blades\"", wrapped);
        string popup = Section(first, "tree\n");
        Assert.Contains("PopupUnionBattleUnionSelect(Clone)/m_UnionText text \"Union F\"", popup);
        Assert.Contains("PopupUnionBattleUnionSelect(Clone)/m_DescText text \"前半戦はこの軍で戦いますか？\"", popup);
        Assert.Equal(new[] { "eventSupporter/top", "eventSupporter/unionSelect", "eventSupporter/unionConfirm", "eventSupporter/top" }, paths1.SkipWhile(p => p != "eventSupporter/top"));
        string top = Section(first, "tree\n", 2);
        Assert.Contains("m_Root/UnionBattleMainMenu(Clone) [UnionBattleMainMenu]", top);
        Assert.Contains("m_RewardItemPrefab(Clone)/m_Num text \"3\"", top);                 // the next reward's count (presentCount), not its id
        // the latter half
        Assert.Contains("m_DescText text \"後半戦はこの軍で戦いますか？\"", Section(second, "tree\n"));
    }

    // E6: the background is shown once its sprite has loaded
    [Fact]
    public void UnionSelectShowsItsLoadedBackground()
    {
        using (var program = Program.NewPlayer())
            Assert.Contains("MenuUnionSelect(Clone)/m_BackGround\n", Section(program.RunScript("Release", "union-select.txt"), "tree MenuUnionSelect"));
    }

    [Fact]
    public void UnionRewardListsOpenTheirTabsAndClaim()
    {
        const string R = "MenuUnionBattleRewardList(Clone)/";
        var (first, second, paths1, _) = TwoInputs("union-rewards.txt", p =>
        {
            p.Reply("eventSupporter/userRewardList.json", Shipped("eventSupporter/userRewardList.json").Replace("\"achieveRewardList2\":[]",
                "\"achieveRewardList2\":[{\"achieve_id\":13,\"border_count\":\"8000\",\"receive_type\":1,\"present_type\":2,\"present_value\":3,\"present_count\":9}]"));
            p.Reply("eventSupporter/unionRewardList.json", Shipped("eventSupporter/unionRewardList.json").Replace("\"winFlg\":1", "\"winFlg\":0"));
        });
        string personal = Section(first, "tree MenuUnionBattleRewardList");
        Assert.Contains(R + "m_PeriodLbl text \"12/12 00:00 - 12/19 23:59\"", personal);        // no latter-half rewards: the first-half tab
        Assert.Contains("m_Toggle/ToggleContents1 [ToggleContents] toggle on", personal);
        Assert.Contains("m_ItemListCreators0/m_ContentRect/m_rctRewardRankingItem(Clone)/m_RankingText text \"1位～100位\"", personal);
        Assert.Contains("m_ItemListCreators1/m_ContentRect/m_rctRewardItem(Clone)/m_PtText text \"3000pt達成\"", personal);
        Assert.Contains("m_ItemListCreators1/m_ContentRect/m_rctRewardItem(Clone)/m_ButtonText text \"受け取る\"", personal);
        Assert.Contains("PopupMultiSelect(Clone)/m_Text text \"報酬を受け取りました\"", Section(first, "tree MenuUnionBattleRewardList(Clone)\n", 2));
        string union = Section(first, "tree UnionBattleUnionRewardMenu");
        Assert.Contains("UnionBattleUnionRewardMenu(Clone)/m_PeriodLbl text \"12/27 12:00 - 12/31 23:59\"", union);
        Assert.Contains("m_ToggleGroup/ToggleContents0 [ToggleContents] toggle on", union);      // won: the win tab
        Assert.Contains("m_UnionWinRewardItem(Clone)/m_RankingText text \"1位の軍\"", union);
        Assert.Equal(new[] { "eventSupporter/top", "eventSupporter/userRewardList", "eventSupporter/receiveReward", "eventSupporter/top", "eventSupporter/unionRewardList" },
            paths1.SkipWhile(p => p != "eventSupporter/top"));
        // latter-half rewards open their tab; a lost union opens the lose tab
        Assert.Contains(R + "m_PeriodLbl text \"12/20 00:00 - 12/26 23:59\"", Section(second, "tree MenuUnionBattleRewardList"));
        Assert.Contains("m_ToggleGroup/ToggleContents1 [ToggleContents] toggle on", Section(second, "tree UnionBattleUnionRewardMenu"));
    }

    // the fight's deck check: a deck index inside the list whose deck holds cards
    [Fact]
    public void ADeckCanFightOnlyWhenItExistsAndHoldsCards()
    {
        var before = UserSession.UserDecks;
        try
        {
            UserSession.UserDecks = new List<DeckData> { new DeckData(Json("{\"mstCardIDs\":[1,2]}")), new DeckData(Json("{\"mstCardIDs\":[]}")) };
            Assert.Equal(new[] { false, true, false, false }, new[] { -1, 0, 1, 2 }.Select(UserSession.IsDeckAvailable));
        }
        finally { UserSession.UserDecks = before; }
    }

    // the escape countdown: hours, minutes, seconds left (days dropped); 0 once the limit is past
    [Fact]
    public void TheEscapeCountdownDropsDaysAndStopsAtZero()
    {
        var raid = (MenuCoopRaid)RuntimeHelpers.GetUninitializedObject(typeof(MenuCoopRaid));
        string Left(DateTime limit)
        {
            typeof(MenuCoopRaid).GetField("m_Data", Private).SetValue(raid, new RaidBossInfo(Json("{\"limit_time\":\"" + limit.ToString("yyyy-MM-dd HH:mm:ss") + "\"}")));
            return (string)typeof(MenuCoopRaid).GetProperty("m_EscapeTime", Private).GetValue(raid);
        }
        Assert.Equal("00 : 00 : 00", Left(DateTime.Now.AddMinutes(-5)));
        Assert.Matches("^02 : (03|04) : \\d\\d$", Left(DateTime.Now.AddDays(3).AddHours(2).AddMinutes(4).AddSeconds(1)));
    }

    // the ranking bands: index 0 stands for the band holding the player's rank; rows outside the band (inclusive) are dropped
    [Fact]
    public void RankingRowsAreKeptInsideTheChosenBandAndBandZeroIsThePlayers()
    {
        var menu = (MenuRanking)RuntimeHelpers.GetUninitializedObject(typeof(MenuRanking));
        var data = new RecordLoader(Json("{\"userRank\":150,\"sortList\":[{\"start\":1,\"end\":100},{\"start\":101,\"end\":1000}],"
            + "\"rankingList\":[{\"rank\":100,\"recordID\":1},{\"rank\":101,\"recordID\":2},{\"rank\":1000,\"recordID\":3},{\"rank\":1001,\"recordID\":4}]}"));
        typeof(MenuRanking).GetField("m_Data", Private).SetValue(menu, data);
        List<uint> Kept(int band)
        {
            typeof(MenuRanking).GetField("m_NowSelectIndex", Private).SetValue(menu, band);
            var kept = (List<EventRaidRanking>)typeof(MenuRanking).GetMethod("RemoveOutOgRange", Private).Invoke(menu, new object[] { data.Items });
            return kept.Select(r => r.Rank).ToList();
        }
        Assert.Equal(new uint[] { 101, 1000 }, Kept(0));
        Assert.Equal(new uint[] { 100 }, Kept(1));
        Assert.Equal(new uint[] { 101, 1000 }, Kept(2));
    }

    // E4: the last row asks the page below it, which merges after the rows already there (ranks 2-7, then 1 above,
    // then 8-10 below)
    [Fact]
    public void APageBelowMergesAfterTheRowsThere()
    {
        static string Page(int from, int to) => "{\"code\":0,\"serverTime\":\"2026-12-14 06:00:00\",\"masterVersion\":1,\"result\":{\"rankingList\":["
            + string.Join(",", Enumerable.Range(from, to - from + 1).Select(i => "{\"rank\":" + i + ",\"recordID\":" + i + ",\"user_name\":\"R" + i + "\",\"point\":\"" + (100 - i) + "\",\"mst_card_id\":1,\"up_limit\":" + (i == 1 ? 1 : 0) + "}"))
            + "],\"lastUpdateTime\":\"12/14 05:00\",\"userRecordID\":5,\"userRank\":5,\"sortList\":[{\"start\":1,\"end\":50}]}}";
        using (var program = Program.NewPlayer())
        {
            program.Reply("eventRaid/ranking.1.json", Page(2, 7));
            program.Reply("eventRaid/ranking.2.json", Page(1, 4));
            program.Reply("eventRaid/ranking.json", Page(8, 10));
            string output = program.RunScript("Release", "rankings.txt");
            Assert.DoesNotContain("Exception", output);
            Assert.Contains("&rank=8&", "&" + System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(program.Server.Requests.Where(r => r.Path == "eventRaid/ranking").ElementAt(2).Form.Values.First())));
            Assert.Contains("m_ContentRect/6/m_NameText text \"R7\"", Section(output, "tree MenuRanking"));   // the rows there stay where they were
        }
    }

    // E4: a band of ranks 1-12 with ranks 1-7 held: the rows past the last ask the rest of the band, from rank 8
    [Fact]
    public void ThePageBelowIsAskedWhileTheBandHasRanksLeft()
    {
        static string Page(int from, int to) => "{\"code\":0,\"serverTime\":\"2026-12-14 06:00:00\",\"masterVersion\":1,\"result\":{\"rankingList\":["
            + string.Join(",", Enumerable.Range(from, to - from + 1).Select(i => "{\"rank\":" + i + ",\"recordID\":" + i + ",\"mst_card_id\":1,\"up_limit\":" + (i == 1 ? 1 : 0) + "}"))
            + "],\"userRecordID\":5,\"userRank\":5,\"sortList\":[{\"start\":1,\"end\":12}]}}";
        using (var program = Program.NewPlayer())
        {
            program.Reply("eventRaid/ranking.1.json", Page(2, 7));
            program.Reply("eventRaid/ranking.2.json", Page(1, 4));
            program.Reply("eventRaid/ranking.json", Page(8, 12));
            program.RunScript("Release", "rankings.txt");
            var asked = program.Server.Requests.Where(r => r.Path == "eventRaid/ranking").Select(r => System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(r.Form.Values.First())));
            Assert.Contains(asked, q => ("&" + q).Contains("&rank=8&"));
        }
    }

    // merging a page: rows already held (by record id) are cut from the new page's overlapping end, the rest go before or after
    [Fact]
    public void ARankingPageMergesWithoutItsOverlap()
    {
        var menu = new UnityEngine.GameObject("ranking").AddComponent<MenuRanking>();
        var held = typeof(MenuRanking).GetField("m_UserDataList", Private);
        RecordLoader Page(int from, int to) => new RecordLoader(Json("{\"sortList\":[{\"start\":1,\"end\":100}],\"rankingList\":["
            + string.Join(",", Enumerable.Range(from, to - from + 1).Select(i => "{\"rank\":" + i + ",\"recordID\":" + i + "}")) + "]}"));
        typeof(MenuRanking).GetField("m_Data", Private).SetValue(menu, Page(1, 1));
        typeof(MenuRanking).GetField("m_NowSelectIndex", Private).SetValue(menu, 1);
        int Merge(bool upper, RecordLoader page) => (int)typeof(MenuRanking).GetMethod("CombineList", Private).Invoke(menu, new object[] { upper, page });
        held.SetValue(menu, Page(4, 6).Items);
        Assert.Equal(2, Merge(false, Page(5, 8)));                                  // page down: 5 and 6 are held already
        Assert.Equal(Enumerable.Range(4, 5).Select(i => (uint)i), ((List<EventRaidRanking>)held.GetValue(menu)).Select(r => r.Rank));
        Assert.Equal(3, Merge(true, Page(1, 5)));                                   // page up: 4 and 5 are held already
        Assert.Equal(Enumerable.Range(1, 8).Select(i => (uint)i), ((List<EventRaidRanking>)held.GetValue(menu)).Select(r => r.Rank));
    }

    // E4: a page merged above the first row moves the ranking list on by its rows from where the list stood
    [Fact]
    public void APageAboveMovesTheListOnFromWhereItStood()
    {
        var list = new UnityEngine.GameObject("list").AddComponent<ItemListCreator>();
        var content = new UnityEngine.GameObject("content").AddComponent<UnityEngine.RectTransform>();
        typeof(ItemListCreator).GetField("m_ContentRect", Private).SetValue(list, content);
        typeof(ItemListCreator).GetField("ItemTemplate", Private).SetValue(list, new UnityEngine.GameObject("row").AddComponent<UnityEngine.RectTransform>());   // rows 100 high
        content.anchoredPosition = new UnityEngine.Vector2(0, 250);
        list.AddList(3, true);
        Assert.Equal(550f, content.anchoredPosition.y);
    }

    // the union top's gates: the event runs from status 10 to 40, a union is chosen when the top is shown (displayType 2),
    // the player joined when the union data has a union
    [Theory]
    [InlineData(5, 2, 3, false, true, true)]
    [InlineData(10, 1, 0, true, false, false)]
    [InlineData(40, 2, 3, true, true, true)]
    [InlineData(50, 1, 3, false, false, true)]
    public void TheUnionTopsGatesReadStatusDisplayAndUnion(int status, int display, int union, bool started, bool selected, bool joined)
    {
        var menu = (UnionBattleMainMenu)RuntimeHelpers.GetUninitializedObject(typeof(UnionBattleMainMenu));
        typeof(UnionBattleMainMenu).GetField("m_UnionBattleMenuData", Private).SetValue(menu,
            new EventDataSet(Json("{\"status\":" + status + ",\"displayType\":" + display + ",\"eventUnionData\":{\"mstUnionID\":" + union + "}}")));
        bool Gate(string name) => (bool)typeof(UnionBattleMainMenu).GetMethod(name, Private).Invoke(menu, null);
        Assert.Equal((started, selected, joined), (Gate("IsEventStart"), Gate("IsUnionSelected"), Gate("IsJoinEvent")));
    }

    static object Json(string s) => MiniJSON.Json.Deserialize(s);
}

/// <summary>Event rules run on the engine stand-in in process.</summary>
[Collection("Engine")]
public class EventRowRuleTests
{
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    // a reward row's claim button by status (1 not reached, 2 reached, 3 claimed, 11 not claimable): the sprite of status-1,
    // grey text when not reached, faded when claimed, pressable only when reached and unclaimed; a ranking row hides it
    // when not reached or not claimable (a point row has no look for 11)
    [Theory]
    [InlineData(1, 0.706f, 1f, false)]
    [InlineData(2, 1f, 1f, true)]
    [InlineData(3, 1f, 0.8f, false)]
    [InlineData(11, 0f, 0f, false)]
    public void ARewardButtonShowsItsStatus(int status, float shade, float alpha, bool pressable)
    {
        var sprites = Enumerable.Range(0, 3).Select(i => (UnityEngine.Sprite)UnityEngine.StandIn.Engine.Placeholder(typeof(UnityEngine.Sprite), "s" + i)).ToArray();
        T Row<T>(object data, string dataField) where T : UnityEngine.Component
        {
            var row = new UnityEngine.GameObject("row").AddComponent<T>();
            foreach (var (name, part) in new[] { ("m_ButtonImage", typeof(UnityEngine.UI.Image)), ("m_ButtonText", typeof(UnityEngine.UI.Text)), ("m_Button", typeof(UnityEngine.UI.Button)) })
                typeof(T).GetField(name, Any).SetValue(row, new UnityEngine.GameObject(name).AddComponent(part));
            typeof(T).GetField("m_ButtonSprites", Any).SetValue(row, sprites);
            typeof(T).GetField(dataField, Any).SetValue(row, data);
            typeof(T).GetMethod("ButtonSet", Any).Invoke(row, null);
            return row;
        }
        void Check(object row, bool shown)
        {
            T Part<T>(string name) => (T)row.GetType().GetField(name, Any).GetValue(row);
            Assert.Equal(shown, Part<UnityEngine.UI.Button>("m_Button").gameObject.activeSelf);
            if (!shown) return;
            Assert.Same(sprites[status - 1], Part<UnityEngine.UI.Image>("m_ButtonImage").sprite);
            var color = Part<UnityEngine.UI.Text>("m_ButtonText").color;
            Assert.Equal((shade, shade, shade, alpha), ((float)Math.Round(color.r, 3), (float)Math.Round(color.g, 3), (float)Math.Round(color.b, 3), (float)Math.Round(color.a, 3)));
            Assert.Equal(pressable, Part<UnityEngine.UI.Button>("m_Button").enabled);
        }
        var json = MiniJSON.Json.Deserialize("{\"receive_type\":" + status + ",\"presentList\":[]}");
        if (status != 11) Check(Row<MenuRewardListItem>(new AchievementReward(json), "m_Data"), true);
        Check(Row<MenuRewardRankingListItem>(new AchievementRankReward(json), "m_Data"), status == 2 || status == 3);
    }
}
