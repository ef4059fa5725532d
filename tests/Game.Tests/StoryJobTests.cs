using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

public class StoryJobTests
{
    // T2: home → Story → Main → army 1 (story/storyList) → its open story (story/selectMain) → the Story scene and
    // back to the main story select; army 2's locked story → unlock popup → key with too few keys → the lack message
    [Fact]
    public void AnOpenMainStoryStartsAndALockedOneWantsMoreKeys()
    {
        using (var program = new Program())
        {
            Assert.DoesNotContain("FAIL:", program.RunScript("Release", "new-player.txt"));
            int before = program.Server.Requests.Count;
            string output = program.RunScript("Release", "story.txt");
            Assert.DoesNotContain("FAIL:", output);
            Assert.Contains("\"第1話\"", output);
            Assert.Contains("PopupMultiSelect(Clone)/m_Text: \"鍵が足りません\"", output);
            var paths = program.Server.Requests.Skip(before).Select(r => r.Path).Where(p => p.StartsWith("story/")).ToList();
            // the list again when the story scene returns to the select
            Assert.Equal(new[] { "story/storyList", "story/selectMain", "story/storyList" }, paths);
        }
    }

    // T1: army 1's open story plays the script story/selectMain names (both downloaded with the file list): main_01_00_01
    // (fades, shake, flash, wait, two lines, [end name=…]) or main_01_00_02 (bgm, speaker name, vibration, sepia, se,
    // three lines, [end]): each line shows in turn, a tap moves to the next, the tap at the last line ends it and the
    // main story select it came from comes back
    [Theory]
    [InlineData("main_01_00_01", "はじめまして\\nよろしくね|またあとで")]
    [InlineData("main_01_00_02", "ここが始まりの場所|昔の話をしよう|これでおしまい")]
    public void AStoryScriptPlaysLineByLineAndReturnsToItsMenu(string script, string lines)
    {
        using (var program = Program.NewPlayer())
        {
            Assert.Contains(program.Server.Requests, r => r.Path.EndsWith("scenario/" + script + ".txt"));
            program.Reply("story/selectMain.json", "{\"code\":0,\"result\":{\"scriptName\":\"" + script + "\",\"rewardDataList\":[],\"voiceDownloadData\":{}}}");
            var commands = File.ReadAllLines(Path.Combine(Program.Root, "host", "story-play.txt")).TakeWhile(l => !l.StartsWith("until よろしくね")).ToList();
            foreach (string line in lines.Split('|'))
                commands.AddRange(new[] { "until " + line.Split("\\n").Last() + " 5", "seconds 2", "call m_Scenario StoryScenario OnTouchTextEria" });
            commands.Add("until Chapter 0 of army 1 8");
            int before = program.Server.Requests.Count;
            string output = program.Run("Release", commands.ToArray());
            Assert.DoesNotContain("FAIL:", output);
            // the text before each tap: the first after the row's click, each next after a tap; after the last tap the select
            string[] steps = output.Split("called StorySelectItem.OnClick")[1].Split("called StoryScenario.OnTouchTextEria");
            Assert.Equal(lines.Split('|').Select(l => $"m_ComText/m_Text: \"{l}\" (frame").Append("\"Chapter 0 of army 1\" (frame"),
                steps.Select(step => System.Text.RegularExpressions.Regex.Match(step, @"(m_ComText/m_Text: )?""[^""]*"" \(frame").Value));
            var paths = program.Server.Requests.Skip(before).Select(r => r.Path).Where(p => p.StartsWith("story/")).ToList();
            Assert.Equal(new[] { "story/storyList", "story/selectMain", "story/storyList" }, paths);
        }
    }

    // T1: a scenario's characters and backgrounds are prepared before it runs (chara_show puts the character on stage, the
    // line after bg_show follows); an empty scenario is no scenario: nothing plays, its reward is not shown, back to the select
    [Theory]
    [InlineData("[chara_new name=rin, storage=101]\n[bg_new name=sora, storage=bg_sora]\n[chara_show name=rin, pos=3]\n[bg_show name=sora]\n「あとの一行」",
        "あとの一行", "m_CharaRoot/st_00101(Clone) [StoryChara]", "Chapter 0 of army 1")]
    [InlineData("", "Chapter 0 of army 1", "MainStorySelect(Clone) [MainStorySelect]", "PopupADVReward")]
    public void AScenariosAssetsAreReadyAndAnEmptyOneGivesNoReward(string script, string until, string shown, string notShown)
    {
        using (var program = Program.NewPlayer())
        {
            string first = Directory.GetFiles(program.PlayerData, "main_01_00_01.txt", SearchOption.AllDirectories).Single();
            File.WriteAllText(Path.Combine(Path.GetDirectoryName(first), "t_test.txt"), script);
            program.Reply("story/selectMain.json", "{\"code\":0,\"result\":{\"scriptName\":\"t_test\",\"rewardDataList\":[{\"reward_type\":1,\"reward_type_value\":1,\"reward_count\":9}],\"voiceDownloadData\":{}}}");
            string output = program.Run("Release", File.ReadAllLines(Path.Combine(Program.Root, "host", "story-play.txt"))
                .TakeWhile(l => !l.StartsWith("until よろしくね")).Concat(new[] { "until " + until + " 8", "seconds 1", "tree" }).ToArray());
            Assert.DoesNotContain("FAIL:", output);
            string tree = output.Split("> tree").Last();
            Assert.Contains(shown, tree);
            Assert.DoesNotContain(notShown, tree);
        }
    }

    // the scenario parser: [command key=value, …] (spaces and quotes dropped, keys lower-cased), 「…」 lines with
    // ¥n / \n as line breaks, other characters skipped, and a line starting with "end" stops it
    [Fact]
    public void TheScenarioParserReadsCommandsAndLinesUpToEnd()
    {
        var master = (StoryMaster)RuntimeHelpers.GetUninitializedObject(typeof(StoryMaster));
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
        typeof(StoryMaster).GetField("NEW_LINE", Private).SetValue(master, new[] { "¥n", "\\n" });
        var list = (List<ScenarioCommand>)typeof(StoryMaster).GetMethod("Scenario_Split", Private).Invoke(master,
            new object[] { "[bg_show Name=\"bg 01\", effect=cross]\nx「Hello¥nworld\\nagain」\n[wait]\nend\n[wait time=9]" });
        Assert.Equal(new[] { "bg_show", "text", "wait" }, list.Select(c => c.Name));
        Assert.Equal("bg01", list[0].Arguments["name"]);
        Assert.Equal("cross", list[0].Arguments["effect"]);
        Assert.Equal("Hello" + Environment.NewLine + "world" + Environment.NewLine + "again", list[1].Arguments["text"]);
        Assert.Empty(list[2].Arguments);
    }

    // T1: two bg_new commands under one name still load, and the scenario runs (the later image takes the name)
    [Fact]
    public void TwoBackgroundsUnderOneNameStillLetTheScenarioRun()
    {
        using (var program = Program.NewPlayer())
        {
            string first = Directory.GetFiles(program.PlayerData, "main_01_00_01.txt", SearchOption.AllDirectories).Single();
            File.WriteAllText(Path.Combine(Path.GetDirectoryName(first), "t_test.txt"),
                "[bg_new name=sora, storage=bg_sora]\n[bg_new name=sora, storage=bg_sora2]\n[bg_show name=sora]\n「あとの一行」");
            program.Reply("story/selectMain.json", "{\"code\":0,\"result\":{\"scriptName\":\"t_test\",\"rewardDataList\":[],\"voiceDownloadData\":{}}}");
            string output = program.Run("Release", File.ReadAllLines(Path.Combine(Program.Root, "host", "story-play.txt"))
                .TakeWhile(l => !l.StartsWith("until よろしくね")).Concat(new[] { "until あとの一行 8" }).ToArray());
            Assert.DoesNotContain("FAIL:", output);
        }
    }
}

/// <summary>Rules the story scene and the unlock rest on, run on the engine stand-in in process.</summary>
[Collection("Engine")]
public class StoryRuleTests : EngineTest
{
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    public override void Dispose()
    {
        base.Dispose();
        UserSession.SetUserItems(new List<UserItem>());
        UserSession.SetPaymentStoneCount(0);
        MasterTable<StoryChapter>.ReleaseTable();
        TextLocalizer.GICMAGMDNHH();
    }

    static Dictionary<string, object> Row(params (string, object)[] pairs) => pairs.ToDictionary(p => p.Item1, p => p.Item2);

    // a character's x: pos 0..10 with 5 at the centre, each step a tenth of the screen width (1000)
    [Fact]
    public void ACharactersXIsItsPosFromTheCentreInTenthsOfTheWidth()
    {
        var chara = Engine.Build<StoryChara>();
        var at = typeof(StoryChara).GetMethod("GetLocalPosition", Any);
        Assert.Equal(new[] { -500f, -250f, 0f, 200f, 500f }, new[] { 0f, 2.5f, 5f, 7f, 10f }.Select(pos => ((Vector3)at.Invoke(chara, new object[] { pos })).x));
    }

    // a waiting shake moves on after time·PlaySpeed + 0.1 s (PlaySpeed 0.2 under speed-up), one with wait=false at once
    [Theory]
    [InlineData("true", false, 0.6f)]
    [InlineData("true", true, 0.2f)]
    [InlineData("false", false, 0f)]
    public void AShakeWaitsItsTimeAtThePlaySpeedPlusATenth(string wait, bool speedUp, float after)
    {
        var scenario = Engine.Build<StoryScenario>();
        Engine.Step();   // Start: the instance the play speed reads
        ((StoryMenu)typeof(StoryScenario).GetField("m_Menu", Any).GetValue(scenario)).IsSpeedUp = speedUp;
        typeof(StoryScenario).GetField("m_scenario_list", Any).SetValue(scenario, new List<ScenarioCommand> {
            new ScenarioCommand { Name = "shake", Arguments = Row(("x", "5"), ("y", "5"), ("time", "0.5"), ("wait", wait)) },
            new ScenarioCommand { Name = "wait", Arguments = Row(("time", "100")) } });
        var count = typeof(StoryScenario).GetField("m_nowCommand_cnt", Any);
        typeof(StoryScenario).GetMethod("Run", Any).Invoke(scenario, null);
        float start = Time.time;
        Assert.True(Engine.StepUntil(() => (int)count.GetValue(scenario) == 2, 100));
        Assert.InRange(Time.time - start, after, after + 2.5f * Engine.FrameTime);
    }

    // the unlock (30 stones or 2 keys): the popup shows the held stones and keys; only the chosen balance is checked, input is unlocked again either way; stones short → the lack popup with the
    // shortfall (30 − 12 = 18), keys short → the key-lack message, enough keys → unlocked (no tutorial manager here: the first tutorial counts as running, which skips openMain)
    [Theory]
    [InlineData(0, 12, 5, "18個")]
    [InlineData(1, 100, 1, "鍵が足りません")]
    [InlineData(1, 0, 2, null)]
    public void TheUnlockChecksTheChosenBalanceAndShowsTheShortfall(int button, int stones, int keys, string lack)
    {
        string text = Path.Combine(NumberFormatter.GetDataRootPath(), "text");
        Directory.CreateDirectory(text);
        File.Copy(Path.Combine(Program.Root, "stubs", "GameServer", "data", "files", "text", "menu.csv"), Path.Combine(text, "menu.csv"));
        TextLocalizer.DDNHGHNJBED();
        var table = new StoryChapter();
        table.data.Add("4", new StoryChapter(Row(("mst_main_story_id", 4L), ("mst_union_id", 2L), ("open_key_count", 2L), ("open_stone_count", 30L))));
        typeof(MasterTable<StoryChapter>).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, table);
        UserSession.SetPaymentStoneCount(stones);
        UserSession.SetUserItems(new List<UserItem> { new UserItem(Row(("mst_item_id", (long)UserItem.ItemType.Key), ("count", (long)keys))) });
        Engine.Build<ResourceManager>();
        Engine.Build<InputManager>();
        Engine.Build<ScreenManager>();
        var manager = Engine.Build<PopupManager>();
        Engine.Step();
        bool unlocked = false;
        manager.StartCoroutine(StoryUnlockFlow.UnlockStoryRoutine(2, 4, () => unlocked = true));
        for (int i = 0; i < 10; i++) Engine.Step();
        var root = (Transform)typeof(PopupManager).GetField("m_Root", Any).GetValue(manager);
        var popup = root.GetComponentInChildren<PopupUnlockStory>(true);
        Assert.Equal((stones.ToString(), keys.ToString()), (((UnityEngine.UI.Text)typeof(PopupUnlockStory).GetField("m_HaveStoneText", Any).GetValue(popup)).text,
            ((UnityEngine.UI.Text)typeof(PopupUnlockStory).GetField("m_HaveKeyText", Any).GetValue(popup)).text));   // the held counts in the count format
        typeof(PopupUnlockStory).GetMethod("OnButtonPressed", Any).Invoke(popup, new object[] { button });
        for (int i = 0; i < 60; i++) Engine.Step();
        var shown = root.GetComponentsInChildren<UnityEngine.UI.Text>().Select(t => t.text).ToList();
        Assert.Equal(lack == null, unlocked);
        if (lack != null) Assert.Contains(lack, shown);
        Assert.False(ScreenManager.IsInputLocked);   // a lack popup leaves the screen usable
    }
}
