using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Xunit;

/// <summary>Card, event and still story lists and voice management (T3, T4, T5, T7), run from the start as the host joins them.</summary>
public class StoryListTests
{
    static string[] StoryPaths(Program program, int skip) =>
        program.Server.Requests.Skip(skip).Select(r => r.Path).Where(p => p.StartsWith("story/")).ToArray();
    // the commands of a host script up to (not including) the first line that starts with the text
    static string[] Head(string script, string until) =>
        File.ReadAllLines(Path.Combine(Program.Root, "host", script)).TakeWhile(l => !l.StartsWith(until)).ToArray();

    // T3: Story → Card → a card with stories → its list (story/cardStoryList: name, affinity 45.5 shown as "45." and "5",
    // rows, the locked one not tappable) → the open row (story/selectCard) → the Story scene → back to the list;
    // a second card reply with a nickname and affinity 72.25 shows "72." and "2.5"
    [Fact]
    public void ACardsStoryListShowsItsAffinityAndPlaysAnOpenStory()
    {
        using (var program = Program.NewPlayer())
        {
            int sent = program.Server.Requests.Count;
            string output = program.RunScript("Release", "card-story.txt");
            Assert.DoesNotContain("FAIL:", output);
            Assert.Contains("m_CardName text \"Card A\"", output);
            Assert.Contains("m_PersonalText text \"45.\"", output);
            Assert.Contains("m_PersonalPointText text \"5", output);
            Assert.Contains("m_ReleaseConf text \"親愛度60で解放\"", output);
            Assert.Contains("m_Button [MenuButtonContents] button(not interactable)", output);   // the locked second story
            Assert.Contains("m_ComText/m_Text: \"カードの物語です\"", output);
            Assert.Equal(new[] { "story/cardStoryList", "story/selectCard", "story/cardStoryList" }, StoryPaths(program, sent));

            program.Reply("story/cardStoryList.json", "{\"code\":0,\"result\":{\"cardData\":{\"mst_card_id\":1,\"card_no\":1,\"card_rare\":1,"
                + "\"card_nickname\":\"Ace\",\"card_name\":\"Card A\",\"mst_chara_id\":1},\"personal\":72.25,\"subCharaList\":\"\",\"cardStoryList\":[]}}");
            output = program.Run("Release", Head("card-story.txt", "until 出会いの日").Append("seconds 3").Append("tree").ToArray());
            Assert.Contains("m_PersonalText text \"72.\"", output);
            Assert.Contains("m_PersonalPointText text \"2.5", output);
            Assert.DoesNotContain("m_ListItem(Clone)", output);
        }
    }

    // T4: Story → Event → the story-event list (story/eventList; oldest first: the new-marked 冬の祭り second) → sort
    // (newest first) → period filter 2026年11月 (only 冬の祭り left) → its banner → the event's story list
    // (story/eventStoryList) → a row (story/selectEvent) → the Story scene → back to the event's story list
    [Fact]
    public void AStoryEventIsSortedFilteredByPeriodAndItsStoryPlays()
    {
        using (var program = Program.NewPlayer())
        {
            int sent = program.Server.Requests.Count;
            string output = program.RunScript("Release", "event-story.txt");
            Assert.DoesNotContain("FAIL:", output);
            // the banners of each tree in order: N = with the new mark (event 12), - = without (event 11)
            var banners = output.Split("> tree").Skip(1).Select(t => string.Concat(t.Split("\n> ")[0].Split('\n')
                .Where(l => l.EndsWith("m_Prefab(Clone) [MenuEventSelectItem]") || l.EndsWith("m_Prefab(Clone)/m_NewObj [UtilObjectMove]"))
                .Select(l => l.EndsWith("[MenuEventSelectItem]") ? "-" : "N")).Replace("-N", "N")).ToArray();
            Assert.Equal(new[] { "-N", "N-", "N" }, banners.Take(3));
            Assert.Contains("m_PeriodText text \"11/20〜12/20\"", output);
            Assert.Contains("m_ComText/m_Text: \"雪が降ってきたね\"", output);
            Assert.Equal(new[] { "story/eventList", "story/eventStoryList", "story/selectEvent", "story/eventStoryList" }, StoryPaths(program, sent));
        }
    }

    // T4: an event without stories: the message, then home
    [Fact]
    public void AnEventWithoutStoriesSaysSoAndGoesHome()
    {
        using (var program = Program.NewPlayer())
        {
            program.Reply("story/eventStoryList.json", "{\"code\":0,\"result\":{\"eventList\":[]}}");
            int sent = program.Server.Requests.Count;
            string output = program.Run("Release", Head("event-story.txt", "call MenuEventSelect").Concat(new[] {
                "call m_Grids0/m_Prefab(Clone)/m_Button MenuButtonContents OnClick", "until このイベントのストーリーはありません 5", "seconds 1",
                "call PopupMultiSelect(Clone) PopupBase OnClickDialog 0", "seconds 3", "tree" }).ToArray());
            Assert.DoesNotContain("FAIL:", output);
            string home = output.Split("> tree").Last();
            Assert.Contains("MainMenu(Clone) [MainMenu]", home);
            Assert.DoesNotContain("MenuEventStorySelect(Clone)", home);
            Assert.DoesNotContain("PopupMultiSelect(Clone)", home);
            Assert.Equal(new[] { "story/eventList", "story/eventStoryList" }, StoryPaths(program, sent));
        }
    }

    // T5: Story → Still → story/stillList (7 stills: 6 on page 1 of 2, the 7th on page 2) → enlarge, shrink → its book
    // (an episode still: straight to the Story scene) → back on page 2 → page 1 → a main-story still's book
    // (story/selectMain) → the Story scene → back on page 1 → the filter: army 1 and the story kind leave one still
    [Fact]
    public void StillsArePagedBySixAndTheirBooksPlayTheirStories()
    {
        using (var program = Program.NewPlayer())
        {
            int sent = program.Server.Requests.Count;
            string output = program.RunScript("Release", "stills.txt");
            Assert.DoesNotContain("FAIL:", output);
            string[] trees = output.Split("> tree");
            string Titles(string tree) => string.Join(",", tree.Split('\n').Where(l => l.Contains("MenuStillStory(Clone)/m_Item") && l.Contains("/m_Title text")).Select(l => l.Split('"')[1]));
            Assert.Equal("はじまりの丘,約束の朝,星の夜,森の奥,海辺の城,雪の門", Titles(trees[1]));
            Assert.Contains("m_NowPagetext text \"1\"", trees[1]);
            Assert.Contains("m_MaxPageText text \"2\"", trees[1]);
            Assert.Equal("最後の灯", Titles(trees[2]));
            Assert.Contains("m_NowPagetext text \"2\"", trees[2]);
            Assert.Equal("最後の灯", Titles(trees[3]));   // back from the story on the page it left
            Assert.Contains("m_UnionButton(Clone)/m_Text0 text \"Union A\"", trees[4]);   // the filter popup: a switch per army
            Assert.Equal("はじまりの丘", Titles(trees[5]));   // army 1 and the story kind only
            Assert.Contains("m_MaxPageText text \"1\"", trees[5]);
            Assert.Contains("m_ComText/m_Text: \"カードの物語です\"", output);
            Assert.Contains("m_ComText/m_Text: \"はじめまして\\nよろしくね\"", output);
            Assert.Equal(new[] { "story/stillList", "story/stillList", "story/selectMain", "story/stillList" }, StoryPaths(program, sent));
        }
    }

    // T7: with no voices on the device the card-story delete says none were found; with voices there: card, army 1
    // (main/1), the newest event's voices (event/12 after the sort), then all listed events (event/11 left, event/12
    // already gone) are deleted from the download folder; the period filter then leaves October's event alone
    [Fact]
    public void VoicesAreDeletedByStoryKindArmyAndEvent()
    {
        using (var program = Program.NewPlayer())
        {
            string output = program.Run("Release", Head("voices.txt", "until カードストーリーのボイスを削除しました").Append("seconds 2").Append("tree").ToArray());
            Assert.Contains("m_MessageLbl1 text \"のボイスはありません\"", output);

            string voice = Path.Combine(program.PlayerData, "persistent", "download", "sound", "voice");
            string[] files = { "card/1/card_0001_01.acb", "main/1/0/main_01_00_01.acb", "main/2/0/main_02_00_01.acb", "event/11/1/event_11_01.acb", "event/12/1/event_12_01.acb" };
            foreach (string f in files)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(voice, f)));
                File.WriteAllText(Path.Combine(voice, f), "");
            }
            int sent = program.Server.Requests.Count;
            output = program.RunScript("Release", "voices.txt");
            Assert.DoesNotContain("FAIL:", output);
            Assert.Contains("\"イベント「冬の祭り」のボイスを削除しますか？\"", output);   // newest first after the sort
            Assert.Contains("\"全イベントストーリーのボイスを削除しました\"", output);
            Assert.Equal(new[] { "main/2/0/main_02_00_01.acb" }, files.Where(f => File.Exists(Path.Combine(voice, f))));
            string october = output.Split("> tree").Last();   // the period filter: 2026年10月 leaves 秋の宴 (no new mark)
            Assert.Single(october.Split('\n'), l => l.EndsWith("m_Prefab(Clone) [MenuEventSelectItem]"));
            Assert.DoesNotContain("m_NewObj", october);
            Assert.Equal(new[] { "story/eventList" }, StoryPaths(program, sent));
        }
    }

    static EventInfo Event(uint id, string start) =>
        new EventInfo(new Dictionary<string, object> { { "mstEventID", (long)id }, { "startTime", start } });

    // the story-event list (and the voice list of events): periods are half-open [start, end); no stored mask passes
    // every event, an empty selection none; the sort is by start time, oldest first or newest first
    [Fact]
    public void EventsAreFilteredByHalfOpenPeriodsAndSortedByStartTime()
    {
        var data = new MenuData2(new Dictionary<string, object>
        {
            { "eventList", new List<object> { Ev(1, "2026-10-05 00:00:00"), Ev(2, "2026-11-01 00:00:00"), Ev(3, "2026-10-31 23:59:59"), Ev(4, "2026-12-01 00:00:00") } },
            { "filterList", new List<object> { Period("2026-10-01 00:00:00", "2026-11-01 00:00:00"), Period("2026-11-01 00:00:00", "2026-12-01 00:00:00") } },
        });
        bool[] before = PopupSelectPeriod.SelectionMask;
        try
        {
            PopupSelectPeriod.SelectionMask = null;
            Assert.Equal(new uint[] { 1, 2, 3 }, PopupSelectPeriod.Filtering(data).Select(e => e.EventId));   // 12/01 is in no period
            PopupSelectPeriod.SelectionMask = new[] { false, false, true };   // [all, October, November]
            Assert.Equal(new uint[] { 2 }, PopupSelectPeriod.Filtering(data).Select(e => e.EventId));
            PopupSelectPeriod.SelectionMask = new[] { false, true, false };
            Assert.Equal(new uint[] { 1, 3 }, PopupSelectPeriod.Filtering(data).Select(e => e.EventId));
            PopupSelectPeriod.SelectionMask = new[] { false, false, false };
            Assert.Empty(PopupSelectPeriod.Filtering(data));
        }
        finally { PopupSelectPeriod.SelectionMask = before; }

        var menu = (MenuEventSelect)RuntimeHelpers.GetUninitializedObject(typeof(MenuEventSelect));
        var upper = typeof(MenuEventSelect).GetField("m_IsUpper", BindingFlags.Instance | BindingFlags.NonPublic);
        var compare = (Comparison<EventInfo>)Delegate.CreateDelegate(typeof(Comparison<EventInfo>), menu, "Compare");
        var list = new List<EventInfo> { Event(1, "2026-10-05 00:00:00"), Event(2, "2026-11-01 00:00:00"), Event(3, "2026-10-31 23:59:59") };
        upper.SetValue(menu, true);
        list.Sort(compare);
        Assert.Equal(new uint[] { 1, 3, 2 }, list.Select(e => e.EventId));
        upper.SetValue(menu, false);
        list.Sort(compare);
        Assert.Equal(new uint[] { 2, 3, 1 }, list.Select(e => e.EventId));
    }
    static Dictionary<string, object> Ev(long id, string start) => new() { { "mstEventID", id }, { "startTime", start } };
    static Dictionary<string, object> Period(string start, string end) => new() { { "title", start }, { "start_time", start }, { "end_time", end } };

    // the still filter: until the popup is first confirmed every still shows; after it, a still shows when both its army
    // and its kind (story / awakening / other) are chosen
    [Fact]
    public void StillsPassTheFilterWhenTheirArmyAndKindAreBothChosen()
    {
        const BindingFlags Static = BindingFlags.Static | BindingFlags.NonPublic;
        var armies = typeof(PopupStillFilter).GetField("s_bnsWhetherToShowArmies", Static);
        var kinds = typeof(PopupStillFilter).GetField("s_bnsStillTypeToShow", Static);
        var unions = typeof(FilterPopupBase).GetField("SortStyleIndexes", Static);
        StillData Still(uint id, int union, int kind) => new StillData(new Dictionary<string, object>
            { { "mst_still_id", (long)id }, { "still_file_name", "still_" + id + ".png" }, { "mst_union_id", (long)union }, { "still_type", (long)kind } });
        var stills = new List<StillData> { Still(1, 1, 1), Still(2, 1, 2), Still(3, 2, 1), Still(4, 3, 3) };
        lock (Program.Statics) try
        {
            unions.SetValue(null, new uint[] { 1, 2, 3 });
            kinds.SetValue(null, null);
            Assert.Equal(4, PopupStillFilter.RunFilter(stills).Count);
            Assert.Equal("still_1", stills[0].FileName);   // the file name is cut at its first '.'
            armies.SetValue(null, new[] { false, true, true, false });   // [all, army 1, army 2, army 3]
            kinds.SetValue(null, new[] { false, true, false, false });   // [all, story, awakening, other]
            Assert.Equal(new uint[] { 1, 3 }, PopupStillFilter.RunFilter(stills).Select(s => s.MstStillId));
            kinds.SetValue(null, new[] { true, true, true, true });
            armies.SetValue(null, new[] { false, false, false, true });
            Assert.Equal(new uint[] { 4 }, PopupStillFilter.RunFilter(stills).Select(s => s.MstStillId));
        }
        finally { armies.SetValue(null, null); kinds.SetValue(null, null); unions.SetValue(null, null); }
    }
}
