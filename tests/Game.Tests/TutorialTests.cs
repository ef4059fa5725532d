using System.IO;
using System.Linq;
using Xunit;

/// <summary>The first-run tutorial (U1) and the dialog tutorials (U2), through the program.</summary>
public class TutorialTests
{
    static string[] Script(string name) => File.ReadAllLines(Path.Combine(Program.Root, "host", name));
    static string Variant(string name, string file) =>
        File.ReadAllText(Path.Combine(Program.Root, "stubs", "GameServer", "data-variants", name, file));
    static string Shown(string text) => ": \"" + text;

    [Fact]
    public void ANewPlayerGoesThroughTheFirstTutorialToTheDownloadFlow()
    {
        using (var program = new Program())
        {
            string output = program.Run("Release", Script("new-player.txt").Concat(Script("tutorial.txt")).ToArray());
            Assert.DoesNotContain("FAIL:", output);
            var paths = program.Server.Requests.Select(r => r.Path).ToList();
            // each step's screen: army select, gacha, story 0-1, skinship, the battle, story select, credit, review
            foreach (string text in new[] { "軍を選ぼう", "仲間が加わった", "はじめまして\\nよろしくね", "SkinshipItemTransfer", "いい香り", "BattleStartWait", "StoryChapterUnlockAft", "ReviewMenuDesc" })
                Assert.Contains(Shown(text), output);
            Assert.Contains("BattleManager/m_BattleUIMgr/m_HealPointText: \"1/3\"", output);
            Assert.Equal(new[] { "tutorial/gachaExec", "tutorial/selectMainStory", "tutorial/cardList", "tutorial/skinshipProcess", "tutorial/questList", "tutorial/helpList", "tutorial/battleGenerator", "tutorial/battleResult", "tutorial/mainStoryList" },
                paths.Where(p => p.StartsWith("tutorial/") && p != "tutorial/progress" && p != "tutorial/main" && p != "tutorial/userHeader").Distinct());
            // progress is posted at each step ending in "01" (16 of them) and at the end, 999999
            Assert.Equal(17, paths.Count(p => p == "tutorial/progress"));
            // the end starts the download flow: the login, then the home screen and its news
            var after = paths.Skip(paths.LastIndexOf("tutorial/progress") + 1).ToList();
            Assert.Equal(new[] { "common/userLogin", "main/alwaysProcess", "common/infolist" }, after.Take(3));
            Assert.Contains(Shown("お知らせ"), output.Substring(output.LastIndexOf("> until お知らせ")));
        }
    }

    [Fact]
    public void TheTutorialScreensComeInTheirStepOrder()
    {
        using (var program = new Program())
        {
            string output = program.Run("Release", Script("new-player.txt").Concat(Script("tutorial.txt")).ToArray());
            var steps = new[] { "軍を選ぼう", "仲間が加わった", "スキンシップ", "SkinshipCardSelect", "SkinshipCardMap", "SkinshipItemTransfer",
                "SkinshipResultMapDesc", "BattleTypeSelectDesc", "BattleStageSelectDesc", "BattleSupportSelect", "BattleStartWait",
                "StoryTypeSelectDesc", "StoryArmySelectDesc", "StoryChapterSelectDesc", "StoryChapterUnlockAft", "CreditDesc", "CreditEnd", "ReviewMenuDesc" };
            var at = steps.Select(s => output.IndexOf(Shown(s))).ToList();
            Assert.DoesNotContain(-1, at);
            Assert.Equal(at.OrderBy(i => i), at);
        }
    }

    [Fact]
    public void APlayerWhoLeftTheTutorialResumesAtTheSavedStep()
    {
        using (var program = Program.NewPlayer())
        {
            int before = program.Server.Requests.Count;
            program.Reply("common/userLogin.1.json", Variant("tutorial-resume", "common/userLogin.1.json"));
            string output = program.RunScript("Release", "tutorial-resume.txt");
            Assert.DoesNotContain("FAIL:", output);
            // the saved step 601001 (credit) goes on to the end; the earlier steps are not run again
            Assert.Contains(Shown("CreditDesc"), output);
            var paths = program.Server.Requests.Skip(before).Select(r => r.Path).ToList();
            Assert.DoesNotContain("tutorial/gachaExec", paths);
            Assert.Equal(new[] { "common/userLogin", "tutorial/main", "tutorial/progress", "tutorial/main", "tutorial/progress", "common/userLogin", "main/alwaysProcess" },
                paths.Where(p => p.StartsWith("tutorial/") || p == "common/userLogin" || p == "main/alwaysProcess"));
        }
    }

    [Fact]
    public void ADialogTutorialShowsOnceAndIsRecorded()
    {
        using (var program = Program.NewPlayer())
        {
            program.Reply("common/userLogin.json", Variant("dialog-tutorial", "common/userLogin.json"));
            string output = program.RunScript("Release", "dialog-tutorial.txt");
            Assert.DoesNotContain("FAIL:", output);
            Assert.Contains("PopupDescription(Clone)/m_Message" + Shown("フレンドと一緒に戦えます"), output);
            Assert.Single(program.Server.Requests, r => r.Path == "tutorial/dialogProgress");
            // the friends again: the list, no dialog
            string second = output.Substring(output.LastIndexOf("> tree"));
            Assert.Contains("FriendListMenu(Clone)", second);
            Assert.DoesNotContain("PopupDescription(Clone)", second);
        }
    }

    [Fact]
    public void ADialogTutorialMarkedSeenAtLoginDoesNotShow()
    {
        using (var program = Program.NewPlayer())
        {
            string output = program.RunScript("Release", "friends.txt");
            Assert.Contains("FriendListMenu(Clone)", output);
            Assert.DoesNotContain("PopupDescription(Clone)", output);
            Assert.DoesNotContain(program.Server.Requests, r => r.Path == "tutorial/dialogProgress");
        }
    }

    [Fact]
    public void TheTutorialBattleShowsItsHintAndGoesOn()
    {
        using (var program = new Program())
        {
            // the tutorial's battle asks for a heal (the battle-heal log): its cut-in shows the area reward hint
            program.Reply("tutorial/battleGenerator.json", Variant("battle-heal", "battle/generator.json"));
            var tutorial = Script("tutorial.txt");
            int go = System.Array.IndexOf(tutorial, "call m_PopupTroopSelect PopupTroopSelect OnGoButton");
            string output = program.Run("Release", Script("new-player.txt").Concat(tutorial.Take(go + 1)).Concat(new[] { "until エリア報酬の説明 1500",
                "frames 30", "press PopupDescription(Clone)/m_OKButton", "frames 30", "flick 0 200", "call BattleCutInHeal BattleCutInHeal LongPress", "until StoryTypeSelectDesc 200" }).ToArray());
            Assert.DoesNotContain("FAIL:", output);
            Assert.Contains("PopupDescription(Clone)/m_Message" + Shown("エリア報酬の説明"), output);
            var paths = program.Server.Requests.Select(r => r.Path).ToList();
            Assert.Contains("tutorial/battleRecovery", paths);
            Assert.True(paths.IndexOf("tutorial/battleRecovery") < paths.IndexOf("tutorial/battleResult"));
        }
    }
}
