/*
 * Covers the home screen and the features it opens: banners and badges, daily missions, news, the
 * present box and its filter, login bonus boards, the leader's line and the event notice movie.
 * Most tests start a new player, may override one stub reply by editing a single field of the
 * shipped data with `Replace`, record the request count, run a host script and check sections of
 * output plus the request paths that followed, with file downloads left out. `Section` cuts the
 * output printed for one command, so a test can check what one `tree` showed. One theory calls the
 * private CSV builder of `PresentBoxList` by reflection on an object made without its constructor.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Linq;
using Xunit;

public class HomeJobTests
{
    /// <summary>
    /// The shared reply envelope; callers append the result body and one closing brace to finish
    /// the object.
    /// </summary>
    const string Envelope = "{\"code\":0,\"serverTime\":\"2026-12-14 06:00:00\",\"masterVersion\":1,\"result\":";

    static string[] PathsAfter(Program program, int skip)
    {
        // Paths starting with "files/" are dropped, so asset downloads do not change the expected
        // sequences.
        return program.Server.Requests.Skip(skip).Select(r => r.Path).Where(p => !p.StartsWith("files/")).ToArray();
    }

    // what the host printed for one command (up to the next command)
    static string Section(string output, string command)
    {
        // A missing command gives -1 here, and the `Substring` below then throws, failing the
        // test.
        int i = output.IndexOf("> " + command);
        // The next command echo starts a new line with "> "; searching from `i + 1` skips this
        // command's own marker.
        int j = output.IndexOf("\n> ", i + 1);
        // For the last command there is no later echo, so the rest of the output is returned.
        return j < 0 ? output.Substring(i) : output.Substring(i, j - i);
    }

    static string Shipped(string file)
    {
        // Reads the unmodified stub reply so a test can change one field and keep the rest as
        // shipped.
        return File.ReadAllText(Path.Combine(Program.Root, "stubs", "GameServer", "data", file));
    }

    [Fact]
    public void HomeShowsItsReplyAndOpensOptionsAndThePresentBox()
    {
        using (var program = Program.NewPlayer())
        {
            int before = program.Server.Requests.Count;
            string output = program.RunScript("Release", "home.txt");
            Assert.DoesNotContain("FAIL:", output);
            Assert.Contains("m_MissionBadgeNum text \"2\"", output);
            Assert.Contains("m_MainMenuHeader/m_Bp text \"4/5\"", output);
            Assert.Contains("m_TopBannerList/m_NotPageRoot/m_BannerPrefab(Clone)", output);
            Assert.Contains("m_BottomBannerList/m_PagingGrid/m_BannerPrefab(Clone)", output);
            Assert.Contains("PopupOptionMain(Clone) [PopupOptionMain", output);
            // The whole request sequence after the title screen, including the present list opened
            // by the script.
            Assert.Equal(new[] { "common/userLogin", "main/alwaysProcess", "common/infolist", "presentBox/presentList" }, PathsAfter(program, before));
        }
    }

    [Fact]
    public void TheMissionBadgeStopsAt99AndBannersWithoutTopGoToTheBottomList()
    {
        using (var program = Program.NewPlayer())
        {
            // 120 receivable missions should show as 99, and `banner_type` 1 replaces every 0,
            // moving all banners to the bottom list.
            program.Reply("main/alwaysProcess.json", Shipped("main/alwaysProcess.json")
                .Replace("\"receivableCount\":2", "\"receivableCount\":120").Replace("\"banner_type\":0", "\"banner_type\":1"));
            string output = program.RunScript("Release", "home.txt");
            Assert.Contains("m_MissionBadgeNum text \"99\"", output);
            Assert.DoesNotContain("m_TopBannerList/m_NotPageRoot/m_BannerPrefab(Clone)", output);
            // The trailing space matches only a banner's own line, since its children's paths
            // continue with "/" instead; two lines mean two bottom banners.
            Assert.Equal(2, Section(output, "tree MainMenu").Split('\n').Count(l => l.Contains("m_BottomBannerList/m_PagingGrid/m_BannerPrefab(Clone) ")));
        }
    }

    // H1: missionType 2 sends the Mission button to the daily missions; a cleared one is claimed by its detail id
    [Fact]
    public void DailyMissionsListTheirRowsAndAClearedOneIsClaimed()
    {
        using (var program = Program.NewPlayer())
        {
            // `missionType` 2 sends the Mission button to the daily list.
            program.Reply("main/alwaysProcess.json", Shipped("main/alwaysProcess.json").Replace("\"missionType\":1", "\"missionType\":2"));
            int before = program.Server.Requests.Count;
            string output = program.Run("Release", "until ID: 60", "seconds 3", "call TitleMenu TitleMenu OnClickGameStart", "until Welcome 15",
                "call PopupNews(Clone) PopupNews OnClose", "seconds 1", "press m_InfoButtonGroup/MenuButtonContents3", "until Draw a gacha 10", "seconds 1",
                "press m_ItemPrefab(Clone)/m_GetButton", "until Received 20 stones 10", "tree");
            Assert.DoesNotContain("FAIL:", output);
            Assert.Contains("DailyMissionMenu(Clone)/m_ItemRoot/m_ItemPrefab(Clone)/m_ProgressNum text \":3/3\"", output);
            Assert.Contains("PopupMultiSelect(Clone)/m_Title text \"ミッション達成\"", output);
            Assert.Equal(new[] { "mission/dailyMissionList", "mission/receiveDailyMissionReward" }, PathsAfter(program, before).Where(p => p.StartsWith("mission/")));
            // The form's first value is Base64 of a UTF-8 query string, and the claim must carry
            // the cleared mission's detail id.
            Assert.Contains("mstDailyMissionDetailID=201", System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(program.Server.Requests.Last(r => r.Path == "mission/receiveDailyMissionReward").Form.Values.First())));
        }
    }

    [Fact]
    public void NewsFiltersByTabAndOpensTheReadNoticeInTheWebView()
    {
        using (var program = Program.NewPlayer())
        {
            int before = program.Server.Requests.Count;
            string output = program.RunScript("Release", "news.txt");
            Assert.DoesNotContain("FAIL:", output);
            // The first printed tree of the news popup, taken after the script switches to the
            // event tab.
            string eventTab = Section(output, "tree PopupNews");
            Assert.Contains("m_TitleTxt text \"Event\"", eventTab);
            Assert.DoesNotContain("m_TitleTxt text \"Welcome\"", eventTab);
            Assert.Contains("WebviewManager/WebviewBuiltIn(Clone)", output);
            Assert.Equal(new[] { "common/userLogin", "main/alwaysProcess", "common/infolist", "common/readInfo" }, PathsAfter(program, before));
        }
    }

    [Fact]
    public void APresentIsReceivedAndTheListReloaded()
    {
        using (var program = Program.NewPlayer())
        {
            int before = program.Server.Requests.Count;
            string output = program.RunScript("Release", "presents.txt");
            Assert.DoesNotContain("FAIL:", output);
            Assert.Contains("\"Received: stone x5\"", output);
            // Only the tree printed after receiving is checked, so the removed present must be
            // gone from the reloaded list.
            string reloaded = output.Substring(output.LastIndexOf("> tree"));
            Assert.Contains("m_Message text \"Event reward\"", reloaded);
            Assert.DoesNotContain("Login gift", reloaded);
            Assert.Equal(new[] { "presentBox/presentList", "presentBox/receivePresent", "presentBox/presentList" },
                PathsAfter(program, before).Where(p => p.StartsWith("presentBox/")));
        }
    }

    // the filter's type switches stand in entry order ("all" first): card and stone chosen → the list asks for types 1,3
    [Fact]
    public void ThePresentFilterAsksForTheChosenTypes()
    {
        using (var program = Program.NewPlayer())
        {
            // Runs the presents script up to the first `call m_ContentRect` line, so nothing is
            // received before the filter is used.
            var commands = File.ReadAllLines(Path.Combine(Program.Root, "host", "presents.txt")).TakeWhile(l => !l.StartsWith("call m_ContentRect")).ToList();
            commands.AddRange(new[] { "press m_PresentBoxList/m_BtnFilter", "seconds 1", "call PopupPresentFilter(Clone) PopupPresentFilter OnTypeButtonClick 1",
                "call PopupPresentFilter(Clone) PopupPresentFilter OnTypeButtonClick 3", "call PopupPresentFilter(Clone) PopupPresentFilter OnButtonPressed 1", "seconds 2" });
            // Only the absence of exceptions is checked here; the request below carries the real
            // assertion.
            Assert.DoesNotContain("Exception", program.Run("Release", commands.ToArray()));
            string sent = System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(program.Server.Requests.Last(r => r.Path == "presentBox/presentList").Form.Values.First()));
            // Splitting on "&" makes the check an exact key and value pair, not a substring of a
            // longer value.
            Assert.Contains("presentType=1,3", sent.Split('&'));
        }
    }

    [Fact]
    public void AnEmptyPresentBoxShowsItsLabel()
    {
        using (var program = Program.NewPlayer())
        {
            // An empty present list, so the box should show its empty label.
            program.Reply("presentBox/presentList.json", Envelope + "{\"presentList\":[]}}");
            // The script stops before it would wait for a present's message and waits for the
            // empty label instead.
            var commands = File.ReadAllLines(Path.Combine(Program.Root, "host", "presents.txt")).TakeWhile(l => !l.StartsWith("until Login gift")).ToList();
            commands.Add("until 受け取れるプレゼントはありません 10");
            commands.Add("tree");
            string output = program.Run("Release", commands.ToArray());
            Assert.DoesNotContain("FAIL:", output);
            // With nothing to receive, the receive-all button is disabled.
            Assert.Contains("m_BtnAllRecieve button(not interactable)", output);
            Assert.DoesNotContain("m_ListItemOrigin(Clone)", output);
        }
    }

    [Fact]
    public void ALoginBonusShowsItsBoardAndRewardThenGoesHome()
    {
        using (var program = Program.NewPlayer())
        {
            // Turning the flag on makes login fetch the bonus boards before home.
            program.Reply("common/userLogin.json", Shipped("common/userLogin.json").Replace("\"isLoginBonusFlg\":0", "\"isLoginBonusFlg\":1"));
            int before = program.Server.Requests.Count;
            string output = program.RunScript("Release", "login-bonus.txt");
            Assert.DoesNotContain("FAIL:", output);
            string board = Section(output, "tree LoginBonus");
            // days before today (3) are stamped; today's stamp plays after the board is shown, the last days have none
            Assert.InRange(board.Split('\n').Count(l => l.EndsWith("/m_StampAnime [UIEasing]")), 2, 3);
            Assert.Contains("m_LastItem/m_NumText text \"×50\"", board);
            Assert.Contains("m_Reward/m_Num text \"30\"", output);
            Assert.Equal(new[] { "common/userLogin", "common/loginBonus", "main/alwaysProcess", "common/infolist" }, PathsAfter(program, before));
        }
    }

    [Fact]
    public void BeginnerNormalAndEventBoardsShowInTurn()
    {
        using (var program = Program.NewPlayer())
        {
            program.Reply("common/userLogin.json", Shipped("common/userLogin.json").Replace("\"isLoginBonusFlg\":0", "\"isLoginBonusFlg\":1"));
            // Builds one board whose day d rewards d × 100; `count` is today's day, so a board
            // with count 2 shows 200.
            string board(string name, int count, int days) => "[{\"loginBonusName\":\"" + name + "\",\"backgroundImage\":\"https://cdn.example/files/loginbonus/bg_01.png\",\"loginBonusCount\":" + count + ",\"bonusDataList\":["
                + string.Join(",", Enumerable.Range(1, days).Select(d => "{\"reward_type\":1,\"reward_type_value\":0,\"reward_count\":" + d * 100 + "}")) + "]}]";
            // Rookie day 1, daily day 2 and event day 6, each with enough days to reach today.
            program.Reply("common/loginBonus.json", Envelope + "{\"rookieLoginBonusDataList\":" + board("Rookie bonus", 1, 4)
                + ",\"normalLoginBonusDataList\":" + board("Daily bonus", 2, 5) + ",\"eventLoginBonusDataList\":" + board("Event bonus", 6, 8) + "}}");
            var commands = new List<string> { "until ID: 60", "seconds 3", "call TitleMenu TitleMenu OnClickGameStart" };
            // Each board is waited for, its reward popup printed and closed, then a tap moves on
            // to the next board.
            foreach (string title in new[] { "Rookie bonus", "Daily bonus", "Event bonus" })
                commands.AddRange(new[] { "until " + title + " 15", "tree PopupRewardItem", "call PopupRewardItem(Clone) PopupRewardItem Close", "seconds 1", "tap" });
            // The news popup's title marks that all three boards were passed.
            commands.Add("until お知らせ 15");
            string output = program.Run("Release", commands.ToArray());
            Assert.DoesNotContain("FAIL:", output);
            // each popup shows that board's reward of today (day = loginBonusCount)
            Assert.Contains("m_Reward/m_Num text \"100\"", Section(output, "tree PopupRewardItem"));
            // Cutting the output at each board's wait makes `Section` find that board's popup
            // tree, not the first one.
            Assert.Contains("m_Reward/m_Num text \"200\"", Section(output.Substring(output.IndexOf("> until Daily bonus")), "tree PopupRewardItem"));
            // Event board count 6 gives day 6, so 6 × 100 = 600.
            Assert.Contains("m_Reward/m_Num text \"600\"", Section(output.Substring(output.IndexOf("> until Event bonus")), "tree PopupRewardItem"));
            Assert.Contains("main/alwaysProcess", program.Server.Requests.Select(r => r.Path));
        }
    }

    // the present type filter sent with the list: none chosen → "6" (every type), "all" among them → "0", else the types joined
    [Theory]
    [InlineData(new PresentBoxList.PresentBoxEntry[0], "6")]
    [InlineData(new[] { PresentBoxList.PresentBoxEntry.eCard, PresentBoxList.PresentBoxEntry.eAll }, "0")]
    [InlineData(new[] { PresentBoxList.PresentBoxEntry.eCard, PresentBoxList.PresentBoxEntry.eStone }, "1,3")]
    public void ThePresentTypeFilterIsSentAsCsv(PresentBoxList.PresentBoxEntry[] chosen, string csv)
    {
        // The object is created without running its constructor or any engine setup; only the
        // field set below matters to the method.
        var list = (PresentBoxList)RuntimeHelpers.GetUninitializedObject(typeof(PresentBoxList));
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
        // The field name is used exactly as the class spells it.
        typeof(PresentBoxList).GetField("m_ePresentTpyeList", Private).SetValue(list, new List<PresentBoxList.PresentBoxEntry>(chosen));
        // The private method reads the chosen entries and returns the CSV string.
        Assert.Equal(csv, typeof(PresentBoxList).GetMethod("GetSortTypeCSV", Private).Invoke(list, null));
    }

    [Fact]
    public void TheLeaderSaysALineWithThePlayersNameAndItsBubbleHidesAfterEightSeconds()
    {
        using (var program = Program.NewPlayer())
        {
            // The line gets a name placeholder, which should be replaced by the player's name,
            // "Player".
            program.Reply("main/alwaysProcess.json", Shipped("main/alwaysProcess.json").Replace("今日もよろしくお願いします", "<主人公>さん、今日も"));
            string output = program.RunScript("Release", "leader.txt");
            Assert.DoesNotContain("Exception", output);
            string spoken = Section(output, "tree m_CommanderSet");
            // Either the shipped line or the edited one may be picked, so the pattern accepts
            // both.
            Assert.Matches("m_CommanderSeriflbl text \"Player(様、おはようございます|さん、今日も)\"", spoken);
            Assert.Contains("m_CharaRoot/st_00101(Clone) [StoryChara]", spoken);
            // The trailing newline matches only the bubble node's own line; it is still shown in
            // the tree printed after `seconds 7`.
            Assert.Contains("m_CommanderSet/m_CommanderSerifImage\n", Section(output.Substring(output.IndexOf("> seconds 7")), "tree m_CommanderSet"));
            // In the last tree printed, the bubble is hidden.
            Assert.DoesNotContain("m_CommanderSet/m_CommanderSerifImage\n", output.Substring(output.LastIndexOf("> tree m_CommanderSet")));
        }
    }

    /// <summary>
    /// No cards give one blurred image, the background; two cards give three.
    /// </summary>
    [Theory]
    [InlineData("[]", 1)]
    [InlineData("[{\"000\":101,\"none scene\":\"v_101\"},{\"000\":102,\"none scene\":\"v_102\"}]", 3)]
    public void AnEventNoticeShowsItsMovieAndTellsTheServerItWasViewed(string cards, int blurredImages)
    {
        using (var program = Program.NewPlayer())
        {
            // Inserts `eventMovieData` just before the `charaMessageList` key, so home receives an
            // event notice to play.
            program.Reply("main/alwaysProcess.json", Shipped("main/alwaysProcess.json").Replace("\"charaMessageList\"",
                "\"eventMovieData\":{\"mstEventNoticeID\":3,\"eventNoticeType\":1,\"keyImageName\":\"key_03\",\"bgImageName\":\"bg_03\",\"eventText\":\"text_03\",\"cardList\":" + cards + "},\"charaMessageList\""));
            int before = program.Server.Requests.Count;
            string output = program.RunScript("Release", "event-notice.txt");
            Assert.DoesNotContain("Exception", output);
            Assert.Contains("m_Root/MenuEventAnnounce(Clone) [EventAnnounce]", Section(output, "tree MenuEventAnnounce(Clone)"));
            // a blurred stand per card and one for the background
            Assert.Equal(blurredImages, Section(output, "tree MenuEventAnnounce(Clone)").Split("RenderTextureCreate/m_BushoStandBlurBaseImg(Clone)").Length - 1);
            // The viewed notice is reported, then home reloads its data.
            Assert.Equal(new[] { "common/userLogin", "main/alwaysProcess", "event/viewedMovie", "main/alwaysProcess" }, PathsAfter(program, before));
        }
    }

    // H7: the movie goes on from the first card to the next (the script moves the animator as its controller would)
    [Fact]
    public void AnEventNoticeMovieGoesOnToItsSecondCard()
    {
        using (var program = Program.NewPlayer())
        {
            // Two cards: the movie starts on card 2 and should move on to card 1.
            program.Reply("main/alwaysProcess.json", Shipped("main/alwaysProcess.json").Replace("\"charaMessageList\"",
                "\"eventMovieData\":{\"mstEventNoticeID\":3,\"eventNoticeType\":1,\"keyImageName\":\"key_03\",\"bgImageName\":\"bg_03\",\"eventText\":\"text_03\",\"cardList\":[{\"mst_card_id\":2},{\"mst_card_id\":1}]},\"charaMessageList\""));
            // The script plays the animator states by name, standing in for the controller's own
            // transitions.
            string output = program.Run("Release", "until ID: 60", "seconds 3", "call TitleMenu TitleMenu OnClickGameStart", "seconds 6",
                "call MenuEventAnnounce(Clone)/m_CharaAnimator Animator Play Bushou", "seconds 10",
                "call MenuEventAnnounce(Clone)/m_CharaAnimator Animator Play Bushou_Roop_B", "seconds 2",
                "call MenuEventAnnounce(Clone)/m_BushoStandImg Image get_sprite");
            Assert.DoesNotContain("FAIL:", output);
            // The stand sprite now ends in the second card's id, 1.
            Assert.Contains("get_sprite -> ca_stand_000000001", output.Substring(output.LastIndexOf("> call")));
        }
    }
}
