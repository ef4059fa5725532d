using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.StandIn;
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
            string output = program.Run("Release", Script("new-player.txt").Concat(Script("battle-hint.txt")).ToArray());
            Assert.DoesNotContain("FAIL:", output);
            Assert.Contains("PopupDescription(Clone)/m_Message" + Shown("エリア報酬の説明"), output);
            var paths = program.Server.Requests.Select(r => r.Path).ToList();
            Assert.Contains("tutorial/battleRecovery", paths);
            Assert.True(paths.IndexOf("tutorial/battleRecovery") < paths.IndexOf("tutorial/battleResult"));
        }
    }
}

/// <summary>Rules TutorialManager rests on, run on the engine stand-in in process against the server stand-in.</summary>
[Collection("Engine")]
public class TutorialRuleTests : EngineTest
{
    readonly Program program = new Program();

    public TutorialRuleTests() : base(false)
    {
        Install(new Host.Options { Server = program.Server.BaseUrl, Data = program.PlayerData });
        new GameObject("Api").AddComponent<Api>();
    }

    public override void Dispose()
    {
        base.Dispose();
        Engine.ServerBaseUrl = null;
        program.Dispose();
    }

    static T Field<T>(string name) => (T)typeof(TutorialManager).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic)
        .GetValue(SingletonMonoBehaviour<TutorialManager>.Instance);

    int Posted(string path) { for (int i = 0; i < 10; i++) Engine.Step(); return program.Server.Requests.Count(r => r.Path == path); }

    // a manager holds the progress Init is given, the end (999999) with every dialog tutorial seen too
    [Theory]
    [InlineData(999999, new[] { true, true })]
    [InlineData(405001, new[] { true, true })]
    public void InitHandsTheProgressToAManager(int progress, bool[] seen)
    {
        TutorialManager.Init(progress, seen, false);
        Assert.Equal(progress, Field<int>("currentProgress"));
    }

    // tutorial/progress is posted for a step ending in "01" and for the end (999999), only when asked to; the answer
    // raises the progress and never lowers it (405001 stays), a step not posted is set at once; the step goes on
    [Theory]
    [InlineData(102002, 201001, true, 1, 201001)]
    [InlineData(701002, 999999, true, 1, 999999)]
    [InlineData(405001, 201001, true, 1, 405001)]
    [InlineData(201001, 201002, true, 0, 201002)]
    [InlineData(201003, 301001, false, 0, 301001)]
    public void AStepIsPostedWhenItEndsIn01OrEndsTheTutorialAndProgressOnlyRises(int from, int to, bool send, int posted, int after)
    {
        TutorialManager.Init(from, null, false);
        int goneOn = 0;
        SingletonMonoBehaviour<TutorialManager>.Instance.SetFirstProgress((TutorialManager.TutorialProgress)to, () => goneOn++, send);
        Assert.Equal(posted, Posted("tutorial/progress"));
        Assert.Equal(after, Field<int>("currentProgress"));
        Assert.Equal(1, goneOn);
    }

    // a dialog tutorial's slot is sent as tutorialNo slot+1; the answer marks the slot seen and goes on, except for
    // tutorialNo 99 (slot 98, the beginner missions), which is left as it is
    [Theory]
    [InlineData(2, true)]
    [InlineData(98, false)]
    public void TheAnswerMarksADialogSlotSeenExceptTutorialNo99(int slot, bool marked)
    {
        Engine.Build<ScreenManager>();   // the request shows the loading display
        TutorialManager.Init(999999, new bool[99], false);
        int goneOn = 0;
        SingletonMonoBehaviour<TutorialManager>.Instance.SetSeccondProgress(slot, () => goneOn++);
        Assert.Equal(1, Posted("tutorial/dialogProgress"));
        Assert.Equal(marked, Field<bool[]>("completedSteps")[slot]);
        Assert.Equal(marked ? 1 : 0, goneOn);
    }
}
