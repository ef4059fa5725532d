using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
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

    // T1: the open story's script (scenario/main_01_00_01, downloaded with the file list: fades, shake, flash, wait, two
    // lines, end) plays in the Story scene:
    // its first line shows, a tap moves to the next line, a tap at the last line ends it ([end]) and the main story
    // select it came from comes back
    [Fact]
    public void AStoryScriptPlaysLineByLineAndReturnsToItsMenu()
    {
        using (var program = new Program())
        {
            Assert.DoesNotContain("FAIL:", program.RunScript("Release", "new-player.txt"));
            Assert.Contains(program.Server.Requests, r => r.Path.EndsWith("scenario/main_01_00_01.txt"));
            int before = program.Server.Requests.Count;
            string output = program.RunScript("Release", "story-play.txt");
            Assert.DoesNotContain("FAIL:", output);
            string played = output.Substring(output.IndexOf("called StorySelectItem.OnClick"));
            Assert.Contains("m_ComText/m_Text: \"はじめまして\\nよろしくね\"", played);
            Assert.Contains("m_ComText/m_Text: \"またあとで\" (frame", played.Substring(played.IndexOf("called StoryScenario.OnTouchTextEria")));
            Assert.Contains("\"Chapter 0 of army 1\" (frame", played.Substring(played.LastIndexOf("called StoryScenario.OnTouchTextEria")));
            var paths = program.Server.Requests.Skip(before).Select(r => r.Path).Where(p => p.StartsWith("story/")).ToList();
            Assert.Equal(new[] { "story/storyList", "story/selectMain", "story/storyList" }, paths);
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
}
