using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Card select and card status (K2, K1), each run from the start as the host joins it.</summary>
public class CardJobTests
{
    static Program Home(out int sent)
    {
        var program = Program.NewPlayer();
        sent = program.Server.Requests.Count;
        return program;
    }

    // the card levels each "tree" command showed, in list order
    static string[][] Levels(string output) =>
        output.Split("> tree").Skip(1).Select(part => Regex.Matches(part.Split("\n> ")[0], @"m_ItemTemplate\(Clone\)/m_LevelLbl text ""(\d+)""")
            .Select(m => m.Groups[1].Value).ToArray()).ToArray();

    [Fact]
    public void TheCardListShowsTheCountSortsByLevelBothWaysAndFilters()
    {
        using (var program = Home(out int sent))
        {
            string output = program.RunScript("Release", "cards.txt");
            Assert.DoesNotContain("FAIL:", output);
            Assert.Contains("skinship/breakawayCardList", program.Server.Requests.Skip(sent).Select(r => r.Path));
            Assert.Contains(@"m_NowCardNum text ""2", output);   // the two cards of main/alwaysProcess
            var levels = Levels(output);
            Assert.Equal(new[] { "3", "5" }, levels[0]);   // rarity 2 before rarity 1
            Assert.Equal(new[] { "5", "3" }, levels[1]);   // sort popup: level, high first
            Assert.Equal(new[] { "3", "5" }, levels[2]);   // order reversed
            Assert.Contains("PopupCardFilter(Clone)", output);
            Assert.Empty(levels[4]);                        // confirmed with no army chosen: nothing passes
        }
    }

    // the exp gauge spans the card's level to the next in the cumulative level table of its rarity (the tapped card
    // is Card B, rarity 2: level 2 at 150); at the top level it counts from the level below and shows no next
    [Theory]
    [InlineData(1, 40, 40, "40 / 150")]
    [InlineData(2, 2, 160, "160 / -")]
    public void CardStatusShowsTheCardDetailAndLocksIt(int level, int maxLevel, int exp, string gauge)
    {
        using (var program = Home(out int sent))
        {
            program.Reply("card/cardDetail.json", File.ReadAllText(Path.Combine(Program.Root, "stubs", "GameServer", "data", "card", "cardDetail.json"))
                .Replace("\"level\":1,\"max_level\":40,\"total_exp\":40", $"\"level\":{level},\"max_level\":{maxLevel},\"total_exp\":{exp}"));
            string output = program.RunScript("Release", "card-status.txt");
            Assert.DoesNotContain("FAIL:", output);
            Assert.Equal(new[] { "card/cardDetail", "card/cardLock" }, program.Server.Requests.Skip(sent).Select(r => r.Path).Where(p => p.StartsWith("card/")));
            string status = output.Split("> tree")[1];
            Assert.Contains(@"m_HpLbl text ""150""", status);
            Assert.Contains(@"m_AtkLbl text ""30""", status);
            Assert.Contains($"m_LevelLbl text \"{level}/<size=24>{maxLevel}</size>\"", status);
            Assert.Contains($"m_ExpGaugeValueLbl text \"{gauge}\"", status);
            Assert.Contains(@"m_SpecialSkillContentLbl text ""Flame Edge""", status);
            Assert.DoesNotContain("m_PrefabCardLockIcon(Clone)", status);
            Assert.Contains("m_PrefabCardLockIcon(Clone)", output.Split("> tree")[2]);   // locked by card/cardLock's lock_flg 1
        }
    }

    // the filter's switches ("all" first, then the armies in union order; elements by id): army 2 with every element leaves Card B
    [Fact]
    public void TheCardFilterKeepsTheChosenArmysCards()
    {
        using (var program = new Program())
        {
            program.Reply("files/card/mst_card.json", File.ReadAllText(Path.Combine(Program.Root, "stubs", "GameServer", "data", "files", "card", "mst_card.json"))
                .Replace("\"card_rare\":1,", "\"card_rare\":1,\"element_id\":1,").Replace("\"card_rare\":2,", "\"card_rare\":2,\"element_id\":2,"));
            Assert.DoesNotContain("FAIL:", program.RunScript("Release", "new-player.txt"));
            var lines = File.ReadAllLines(Path.Combine(Program.Root, "host", "cards.txt")).ToList();
            lines.InsertRange(lines.IndexOf("call PopupCardFilter(Clone) PopupCardFilter OnButtonPressed 1"), new[] {
                "call PopupCardFilter(Clone) PopupCardFilter OnClickArmyButton 2", "call PopupCardFilter(Clone) PopupCardFilter OnClickElementButton 0" });
            string output = program.Run("Release", lines.ToArray());
            Assert.DoesNotContain("Exception", output);
            Assert.Equal(new[] { "3" }, Levels(output).Last());
        }
    }

    // home → the skinship button: the card list in skinship mode (host/skinship.txt's start)
    static string[] SkinshipList() =>
        File.ReadAllLines(Path.Combine(Program.Root, "host", "skinship.txt")).TakeWhile(l => !l.StartsWith("call m_ItemTemplate")).ToArray();

    // K2: a card whose breakaway can be released (state 2) → confirm → skinship/releaseBreakaway with its mstCardID → its story plays
    [Fact]
    public void AReleasedBreakawaySendsItsCardAndPlaysItsStory()
    {
        using (var program = Home(out int sent))
        {
            program.Reply("main/alwaysProcess.json", File.ReadAllText(Path.Combine(program.ServerData, "main", "alwaysProcess.json"))
                .Replace("\"story_count\":2}", "\"story_count\":2,\"breakaway_state\":2}"));
            program.Reply("skinship/releaseBreakaway.json", "{\"code\":0,\"result\":{\"scriptName\":\"skinship_0002_01\"}}");
            string output = program.Run("Release", SkinshipList().Concat(new[] { "call m_ItemTemplate(Clone)#2 CardGridItem OnItemTap", "seconds 2",
                "call PopupSkinShipBreakAway(Clone) PopupSkinShipBreakAwayConfirm OnClickYes", "until いい香り 10" }).ToArray());
            Assert.DoesNotContain("FAIL:", output);
            var release = program.Server.Requests.Single(r => r.Path == "skinship/releaseBreakaway");
            Assert.Contains("&mstCardID=1&", "&" + System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(release.Form.Values.First())) + "&");
        }
    }

    // K2: a long tap in the skinship list → card status (card/cardDetail) → Back: the list again in its mode with both cards
    [Fact]
    public void BackFromCardStatusReturnsToTheListInItsMode()
    {
        using (var program = Home(out int sent))
        {
            string output = program.Run("Release", SkinshipList().Concat(new[] { "call m_ItemTemplate(Clone)#2 CardGridItem OnItemLongTap", "seconds 4",
                "press CommonUI/m_ButtonGroup/Back", "seconds 3", "tree" }).ToArray());
            Assert.DoesNotContain("FAIL:", output);
            Assert.DoesNotContain("Exception", output);
            Assert.Contains("card/cardDetail", program.Server.Requests.Skip(sent).Select(r => r.Path));
            Assert.Equal(new[] { "3", "5" }, Levels(output).Last());
        }
    }

    static CardData4 Card(long id, long level) =>
        new CardData4(new Dictionary<string, object> { { "mst_card_id", id }, { "level", level } });

    [Fact]
    public void TheCardSortPutsTheHigherKeyFirstAndBreaksTiesByAscendingId()
    {
        var key = typeof(PopupCardSort).GetField("currentSortKey", BindingFlags.NonPublic | BindingFlags.Static);
        object before = key.GetValue(null);
        try
        {
            key.SetValue(null, System.Enum.ToObject(key.FieldType, 1));   // Lv
            var input = new List<CardData4> { Card(7, 5), Card(2, 3), Card(4, 5), Card(9, 3) };
            Assert.Equal(new uint[] { 4, 7, 2, 9 }, PopupCardSort.Sort(input).Select(c => c.CardId));
            Assert.Equal(new uint[] { 7, 2, 4, 9 }, input.Select(c => c.CardId));   // the caller's list is left as it was
        }
        finally { key.SetValue(null, before); }
    }
    // the army filter: a chosen army passes its own union; the army of id 100 passes every union from 100 up; only "all" passes every union
    [Theory]
    [InlineData(new[] { false, false, true, false }, new uint[] { 2 })]
    [InlineData(new[] { false, false, false, true }, new uint[] { 100, 150 })]
    [InlineData(new[] { true, false, false, false }, new uint[] { 1, 2, 99, 100, 150 })]
    public void TheArmyFilterTakesTheChosenArmiesAndArmy100ForEveryUnionFrom100(bool[] switches, uint[] passing)
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Static;
        var hashes = typeof(FilterPopupBase).GetField("SortStyleIndexes", Private);
        var armies = typeof(PopupCardFilter).GetField("s_ArmySwitch", Private);
        object savedHashes = hashes.GetValue(null), savedArmies = armies.GetValue(null);
        lock (Program.Statics) try
        {
            hashes.SetValue(null, new uint[] { 1, 2, 100 });
            armies.SetValue(null, switches);
            var isUnion = typeof(PopupCardFilter).GetMethod("IsUnion", Private);
            Assert.Equal(passing, new uint[] { 1, 2, 99, 100, 150 }.Where(u => (bool)isUnion.Invoke(null, new object[] { u })));
        }
        finally { hashes.SetValue(null, savedHashes); armies.SetValue(null, savedArmies); }
    }
}
