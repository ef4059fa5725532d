/*
 * Drives a freshly registered player through the options menu, game settings, friends, profile,
 * help, SNS and story option screens, and checks both the requests the stub server received and
 * the UI trees the client printed. Each test gets its player from Home, which also returns how
 * many requests registration already made, so Paths looks only at requests sent afterwards. Server
 * replies can be overridden with Reply before a run, and the build configuration ("Release" or
 * "InReview") and Platform select different client behaviour. Output is cut at each "> tree" echo
 * and then at the next "\n> " prompt, so each piece is the dump of one tree command.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Options menu, game settings and friend list (P6, P4, P1), each run from the start as the host joins it.</summary>
public class OptionJobTests
{
    /// <summary>
    /// The caller owns the returned program and disposes it; every test wraps it in a using block.
    /// </summary>
    static Program Home(out int sent)
    {
        // The player has already registered and downloaded by the time this returns, so the
        // request count below includes all of that traffic.
        var program = Program.NewPlayer();
        sent = program.Server.Requests.Count;
        return program;
    }

    /// <summary>
    /// Skips the first from requests and keeps the rest in the order sent; tests then filter by
    /// path prefix, so unrelated requests made along the way do not affect the comparison.
    /// </summary>
    static string[] Paths(Program program, int from) => program.Server.Requests.Skip(from).Select(r => r.Path).ToArray();

    // the friend rows each "tree" command showed, in screen order
    static string[][] Rows(string output) =>
        output.Split("> tree").Skip(1).Select(part => Regex.Matches(part.Split("\n> ")[0], @"m_Follow(er)?List/.*/m_UserNameLbl text ""(.*)""")
            .Select(m => m.Groups[2].Value).ToArray()).ToArray();

    [Fact]
    public void TheOptionsMenuOpensGameSettingsItemsCreditsAndFriends()
    {
        using (var program = Home(out int sent))
        {
            // A "FAIL:" anywhere in the output is treated as a failed script check, which is why
            // nearly every test asserts its absence.
            string output = program.RunScript("Release", "options.txt");
            Assert.DoesNotContain("FAIL:", output);
            // Exactly one request under each of the three prefixes, and in this order: settings
            // first, then items, then the follow list.
            Assert.Equal(new[] { "option/getOptionSetting", "item/itemList", "friend/followList" },
                Paths(program, sent).Where(p => p.StartsWith("option/") || p.StartsWith("item/") || p.StartsWith("friend/")));
            // Item rows show the name followed by × and the owned count.
            Assert.Contains(@"m_Name text ""Item A×3""", output);
            Assert.Contains(@"m_Name text ""Item B×12""", output);
            // the staff roll: one credit block per blank-line section, names split from roles at the separator
            Assert.Contains(@"m_txtLeft text ""制作\n企画""", output);
            Assert.Contains(@"m_txtRight text ""鈴木 花子\n佐藤 次郎\n田中 三郎""", output);
        }
    }

    [Fact]
    public void GameSettingsSaveOnDecisionRevertWithoutItAndReturnToDefault()
    {
        using (var program = Home(out int sent))
        {
            // the script waits for BGM 40 on the second visit: the 70 set without Decision was undone on leaving
            string output = program.RunScript("Release", "game-settings.txt");
            Assert.DoesNotContain("FAIL:", output);
            // A single updateOptionSetting between the two reads shows only the Decision save
            // reached the server; leaving with the unconfirmed 70 sent nothing.
            Assert.Equal(new[] { "option/getOptionSetting", "option/updateOptionSetting", "option/getOptionSetting" },
                Paths(program, sent).Where(p => p.StartsWith("option/")));
            // The last tree is taken after the settings were returned to default.
            string afterDefault = output.Split("> tree").Last();
            // Three percentage labels must read 10% in that final tree.
            Assert.Equal(3, Regex.Matches(afterDefault, @"m_TextParcent text ""10<size=16>%</size>""").Count);
        }
    }

    [Fact]
    public void TheFriendListSortsByLevelAndLastLoginBothWaysAndOpensAProfile()
    {
        using (var program = Home(out int sent))
        {
            string output = program.RunScript("Release", "friends.txt");
            Assert.DoesNotContain("FAIL:", output);
            // rows[0] to rows[4] follow the tree commands of friends.txt in order: level sort, its
            // reverse, login sort, its reverse, then the follower tab.
            var rows = Rows(output);
            Assert.Equal(new[] { "Botan", "Akira", "Chika" }, rows[0]);   // level 30, 12, 5
            Assert.Equal(new[] { "Chika", "Akira", "Botan" }, rows[1]);   // reversed
            Assert.Equal(new[] { "Akira", "Chika", "Botan" }, rows[2]);   // last login, oldest first (order kept)
            Assert.Equal(new[] { "Botan", "Chika", "Akira" }, rows[3]);   // newest first
            Assert.Equal(new[] { "Botan", "Daiki" }, rows[4]);            // follower tab
            Assert.Contains(@"m_FriendProfileUI/m_UserLevelLbl text ""30""", output.Split("> tree").Last());   // the row tapped: Botan
            Assert.Equal(new[] { "friend/followList", "friend/userMypage" }, Paths(program, sent).Where(p => p.StartsWith("friend/")));
        }
    }

    [Fact]
    public void TheFriendSortOrdersOtherPlayersByLevelAndLoginEitherWay()
    {
        using (var program = Home(out _))
        {
            // Levels 2, 40, 7 and 99 and login times that rise Botan, Akira, Eiji, Chika make
            // every sort order differ from the list order; Eiji has friend_type 3 yet is still
            // listed with the follows, and the follower list is empty.
            program.Reply("friend/followList.json", @"{""code"":0,""serverTime"":""2026-12-14 08:00:00"",""result"":{""followList"":[
{""user_id"":300001,""mst_card_id"":1,""user_name"":""Botan"",""user_level"":2,""last_login_time"":1765000000,""last_login_str"":""-"",""friend_type"":1},
{""user_id"":300002,""mst_card_id"":1,""user_name"":""Chika"",""user_level"":40,""last_login_time"":1765900000,""last_login_str"":""-"",""friend_type"":1},
{""user_id"":300003,""mst_card_id"":1,""user_name"":""Eiji"",""user_level"":7,""last_login_time"":1765500000,""last_login_str"":""-"",""friend_type"":3},
{""user_id"":300004,""mst_card_id"":1,""user_name"":""Akira"",""user_level"":99,""last_login_time"":1765100000,""last_login_str"":""-"",""friend_type"":1}],
""followerList"":[]}}");
            var rows = Rows(program.RunScript("Release", "friends.txt"));
            // Level descending: 99 Akira, 40 Chika, 7 Eiji, 2 Botan.
            Assert.Equal(new[] { "Akira", "Chika", "Eiji", "Botan" }, rows[0]);
            Assert.Equal(new[] { "Botan", "Eiji", "Chika", "Akira" }, rows[1]);
            // Login ascending: 1765000000 Botan, 1765100000 Akira, 1765500000 Eiji, 1765900000
            // Chika; the next row is the same list newest first.
            Assert.Equal(new[] { "Botan", "Akira", "Eiji", "Chika" }, rows[2]);
            Assert.Equal(new[] { "Chika", "Eiji", "Akira", "Botan" }, rows[3]);
            Assert.Empty(rows[4]);
        }
    }

    [Fact]
    public void FriendSearchClearsANonNumberRefusesTheOwnIdAndFindsAPlayerToFollow()
    {
        using (var program = Home(out int sent))
        {
            string output = program.RunScript("Release", "friend-search.txt");
            Assert.DoesNotContain("FAIL:", output);
            // Same cut as Rows but keeps each whole tree; trees[0] to trees[3] are the dumps after
            // each search attempt.
            var trees = output.Split("> tree").Skip(1).Select(t => t.Split("\n> ")[0]).ToArray();
            Assert.Contains(@"m_TextInputField input """"", trees[0]);                       // "12a" cleared
            Assert.Contains("m_SearchBtn button(not interactable)", trees[0]);
            Assert.Contains("PopupCommonConfirmMessage(Clone)", trees[1]);                  // own id: refused, nothing sent
            Assert.Contains("PopupCommonConfirmMessage(Clone)", trees[2]);                  // 201: not found
            Assert.Contains(@"PopupFriendSearchResult(Clone)/m_UserNameLbl text ""Emi""", trees[3]);
            Assert.Contains(@"PopupFriendSearchResult(Clone)/m_UserLevelLbl text ""21""", trees[3]);
            // Two search requests, one per search that was sent, then one followExec for following
            // the player found.
            Assert.Equal(new[] { "friend/followList", "friend/search", "friend/search", "friend/followExec" },
                Paths(program, sent).Where(p => p.StartsWith("friend/")));
        }
    }

    [Fact]
    public void AReviewBuildHidesQuestionAndSnsInTheOptionsMenu()
    {
        using (var program = Home(out _))
        {
            // Waits for the title, starts the game, waits for the news popup, closes it, opens the
            // info menu and dumps its tree.
            string[] open = { "until ID: 60", "seconds 3", "call TitleMenu TitleMenu OnClickGameStart", "until お知らせ 15",
                "call PopupNews(Clone) PopupNews Close", "seconds 2", "call MainMenu(Clone) MainMenu OnClickInfoButton 1", "seconds 2", "tree" };
            string released = program.Run("InReview", open);   // common/checkInReview: not in review
            program.Reply("common/checkInReview.json", @"{""code"":0,""serverTime"":""2026-12-14 08:00:00"",""result"":{""in_review_status"":1}}");
            // The same program runs again with the review status now set to 1, so the only
            // difference between the two runs is that reply.
            string inReview = program.Run("InReview", open);
            Assert.DoesNotContain("FAIL:", released + inReview);
            // Slots 11 and 15 appear in the released menu and vanish in review.
            foreach (string slot in new[] { "MenuButtonContents11 [", "MenuButtonContents15 [" })
            {
                Assert.Contains(slot, released);
                Assert.DoesNotContain(slot, inReview);
            }
            // Slot 14 is shown in the review build.
            Assert.Contains("MenuButtonContents14 [", inReview);
        }
    }
    [Fact]
    public void TheProfileShowsThePlayerAndChecksNameAndNicknameLengthsBeforeSending()
    {
        using (var program = Home(out int sent))
        {
            string output = program.RunScript("Release", "profile.txt");
            Assert.DoesNotContain("FAIL:", output);
            // trees[0] is the opened profile, trees[1] after entering over-long values, trees[2]
            // after shorter ones, trees[3] after sending.
            var trees = output.Split("> tree").Skip(1).Select(t => t.Split("\n> ")[0]).ToArray();
            Assert.Contains(@"m_UserProfileUI/m_UserLevelLbl text ""30""", trees[0]);
            Assert.Contains(@"m_UserProfileUI/m_UserBirthDayLbl text ""2000-04-01""", trees[0]);
            Assert.Contains("m_UserNameChangeBtn button(not interactable)", trees[1]);       // 11 letters
            Assert.Contains("m_UserNickNameChangeBtn button(not interactable)", trees[1]);   // 7 letters
            Assert.Contains("m_UserNameChangeBtn button\n", trees[2]);                       // 3 letters
            Assert.Contains("m_UserNickNameChangeBtn button\n", trees[2]);                   // 6 letters
            Assert.Contains("PopupCommonConfirmMessage(Clone)", trees[3]);
            // Only one nameChange is sent, so the over-long entries never reached the server.
            Assert.Equal(new[] { "friend/userMypage", "user/nameChange" },
                Paths(program, sent).Where(p => p.StartsWith("friend/") || p.StartsWith("user/")));
        }
    }
    [Fact]
    public void TheNicknameChecksAfterAnUpdateLightTheButtonOnlyForAGoodNickname()
    {
        using (var program = Home(out _))
        {
            // The first 13 lines of profile.txt bring the player to the profile page; the checks
            // are appended after them.
            var script = File.ReadAllLines(Path.Combine(Program.Root, "host", "profile.txt")).Take(13).ToList();
            // The loops give four trees in order: each check method with the 7-letter nickname,
            // then with the 6-letter one, so even indexes hold 7 letters and odd indexes 6.
            foreach (string check in new[] { "OnNickNameNextCheck", "ApplyNickNameFrameStyle" })
                foreach (string nickname in new[] { "ABCDEFG", "ABCDEF" })
                    script.AddRange(new[] { "type ProfilePageMenu(Clone)/m_UserProfileUI/m_UserNickNameInput " + nickname,
                        "call ProfilePageMenu(Clone) ProfilePageMenu " + check, "tree" });
            string output = program.Run("Release", script.ToArray());
            Assert.DoesNotContain("FAIL:", output);
            var trees = output.Split("> tree").Skip(1).Select(t => t.Split("\n> ")[0]).ToArray();
            Assert.Equal(4, trees.Length);
            for (int i = 0; i < 4; i += 2)
            {
                Assert.Contains("m_UserNickNameChangeBtn button(not interactable)", trees[i]);   // 7 letters
                Assert.Contains("m_UserNickNameChangeBtn button\n", trees[i + 1]);               // 6 letters
            }
        }
    }
    [Fact]
    public void EachProfileCloseGoesToItsOwnSceneWhicheverRanFirst()
    {
        using (var program = Home(out _))
        {
            // to the profile, close it to the main menu, back to the profile (lines 10-13 reopen it), close with fade
            var lines = File.ReadAllLines(Path.Combine(Program.Root, "host", "profile.txt"));
            var script = lines.Take(13).Append("call ProfilePageMenu(Clone) ProfilePageMenu OnCloseProfile").Append("seconds 4").Concat(lines.Skip(9).Take(4))
                .Concat(new[] { "call ProfilePageMenu(Clone) ProfilePageMenu OnCloseWithFade", "seconds 4", "tree" }).ToList();
            string output = program.Run("Release", script.ToArray());
            Assert.DoesNotContain("FAIL:", output);
            // closing with fade goes to the login bonus, though closing the profile (to the main menu) ran first
            Assert.Contains("UnitySceneManager/m_Root/LoginBonus(Clone)", output.Split("> tree").Last());
        }
    }
    [Fact]
    public void AFriendsProfileFollowsUnfollowsAndBlocksWithTheButtonsTheRepliesGive()
    {
        using (var program = Home(out int sent))
        {
            // Builds a followExec reply carrying the given friend type.
            string Reply(int friendType) => "{\"code\":0,\"serverTime\":\"2026-12-14 08:00:00\",\"result\":{\"followResultType\":1,\"friendType\":" + friendType + "}}";
            // The three suffixed replies give friend types 3, 2 and 0 to the three followExec
            // requests in turn, so the buttons should go outer pair, outer pair, middle.
            program.Reply("friend/followExec.1.json", Reply(3));
            program.Reply("friend/followExec.2.json", Reply(2));
            program.Reply("friend/followExec.3.json", Reply(0));
            string output = program.RunScript("Release", "friend-profile.txt");
            Assert.DoesNotContain("FAIL:", output);
            // friend types 1 and 0 show the middle button alone, 3 and 2 the outer pair
            string[] buttons = output.Split("> tree").Skip(1).Select(t => string.Join(",", Regex.Matches(t, @"m_FriendProfileUI/m_BtnImgs(\d)\n").Select(m => m.Groups[1].Value))).ToArray();
            Assert.Equal(new[] { "1", "0,2", "0,2", "1" }, buttons);
            Assert.Equal(new[] { "friend/followList", "friend/userMypage", "friend/followExec", "friend/followExec", "friend/followExec" },
                Paths(program, sent).Where(p => p.StartsWith("friend/")));
        }
    }
    [Theory]
    [InlineData(0, "https://cdn.game-help.example/webview/help/")]
    [InlineData(1, "https://appreview-cdn.game-help.example/webview/help/")]
    public void HelpOpensTheEnvironmentsHelpPagesAndClosesThemThenTheTakeoverPopupOpens(int inReview, string page)
    {
        using (var program = Home(out _))
        {
            // The review status chosen by the theory decides which help page host the web view
            // must open.
            program.Reply("common/checkInReview.json", "{\"code\":0,\"serverTime\":\"2026-12-14 08:00:00\",\"result\":{\"in_review_status\":" + inReview + "}}");
            string output = program.Run("InReview", File.ReadAllLines(Path.Combine(Program.Root, "host", "help.txt")));
            Assert.Contains("web view at " + page + " sent", output);
            string[] trees = output.Split("> tree").Skip(1).ToArray();
            // trees[0] is taken after the help closes, so its popup must be gone; trees[1] shows
            // the takeover popup opened afterwards.
            Assert.DoesNotContain("PopupOptionHelp(Clone)", trees[0]);
            Assert.Contains("m_Root/PopupTakeOver(Clone) [PopupTakeOver", trees[1]);
        }
    }

    [Theory]
    [InlineData("android", new[] { "sns/top" })]
    [InlineData("OSXEditor", new[] { "sns/top", "sns/receiveReward" })]
    public void AnSnsShareClaimsItsRewardOnlyWhereTheShareOpened(string platform, string[] paths)
    {
        using (var program = Home(out int sent))
        {
            // Set before running the script, since the platform decides whether the share opens
            // and so whether the reward is claimed.
            program.Platform = platform;
            string output = program.RunScript("Release", "sns.txt");
            Assert.DoesNotContain("Exception", output);
            Assert.Equal(paths, Paths(program, sent).Where(p => p.StartsWith("sns/")));
            // The received popup appears in the final tree exactly when receiveReward was sent,
            // i.e. when two sns paths were recorded.
            Assert.Equal(paths.Length == 2, output.Split("> tree").Last().Contains("PopupOptionSnsRecieved(Clone)"));
        }
    }

    // no reward for sharing: the popup shows its no-reward view, and the share claims nothing
    [Fact]
    public void AnSnsShareWithoutRewardShowsTheNoRewardView()
    {
        using (var program = Home(out int sent))
        {
            program.Platform = "OSXEditor";
            // sns_reward_type 0 marks the share as having no reward.
            program.Reply("sns/top.json", "{\"code\":0,\"serverTime\":\"2026-12-14 08:00:00\",\"result\":{\"sns_reward_type\":0,\"twitter_text\":\"ID {0}\",\"line_text\":\"ID {0}\"}}");
            string output = program.RunScript("Release", "sns.txt");
            Assert.DoesNotContain("Exception", output);
            Assert.Contains("PopupOptionSns(Clone)/m_Root/m_ContentsNoReward(Clone)/Text", output);
            // Only sns/top is sent; no receiveReward follows the share.
            Assert.Equal(new[] { "sns/top" }, Paths(program, sent).Where(p => p.StartsWith("sns/")));
        }
    }

    [Fact]
    public void TheStoryOptionPopupKeepsAConfirmedVolumeAndDropsAnUnconfirmedOne()
    {
        using (var program = Home(out _))
        {
            // BGM 40 confirmed, then 70 closed without confirming: the popup shows 40 both times
            string output = program.RunScript("Release", "story-option.txt");
            Assert.DoesNotContain("FAIL:", output);
            var trees = output.Split("> tree").Skip(1).ToArray();
            // One tree per visit to the popup, after the confirmed 40 and after closing with 70
            // unconfirmed.
            Assert.Equal(2, trees.Length);
            foreach (string tree in trees)
                Assert.Contains(@"PopupGameOption(Clone)/m_SoundSliders0/m_TextParcent text ""40<size=16>%</size>""", tree);
        }
    }
}
