using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Unit edit and album (K3, K5), each run from the start as the host joins it; then the rules they rest on.</summary>
public class UnitAlbumTests
{
    /// <summary>
    /// Covers public, private, instance and static members, because the rules tested sit on
    /// non-public methods and static fields.
    /// </summary>
    const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

    /// <summary>
    /// Skipping the first `from` requests leaves only those the script sent, not those made while
    /// the player was set up.
    /// </summary>
    static string[] Paths(Program program, int from, string prefix) =>
        program.Server.Requests.Skip(from).Select(r => r.Path).Where(p => p.StartsWith(prefix)).ToArray();

    // what each "tree" command showed
    static string[] Trees(string output) => output.Split("> tree").Skip(1).Select(part => part.Split("\n> ")[0]).ToArray();

    // the unit's slot levels in a tree, in slot order (0: an empty slot)
    static string Slots(string tree) =>
        string.Join(",", Regex.Matches(tree, @"m_UnitGroup/m_CardListRoot/.*m_ItemTemplate\(Clone\)/m_LevelLbl text ""(\d+)""").Select(m => m.Groups[1].Value));

    /// <summary>
    /// Runs with deck 1 holding one card and holding two; the second card decides whether clearing
    /// a card leaves the unit savable.
    /// </summary>
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void UnitEditReplacesClearsAndSavesRefusingAnEmptyFirstUnit(bool twoCards)
    {
        using (var program = Program.NewPlayer())
        {
            int sent = program.Server.Requests.Count;
            // Replace changes the answer only where the stub file holds exactly this text; it adds
            // card 2 to slot 2.
            if (twoCards)   // deck 1 holds two cards: clearing one leaves it savable
                program.Reply("unit/unitList.json", File.ReadAllText(Path.Combine(program.ServerData, "unit", "unitList.json"))
                    .Replace("\"mstCardIDs\":[1,0,0,0,0]", "\"mstCardIDs\":[1,2,0,0,0]"));
            string output = program.RunScript("Release", "unit-edit.txt");
            var trees = Trees(output);
            // One card gives "5,0,0,0,0"; with card 2 it gives "5,3,0,0,0".
            Assert.Equal("5" + (twoCards ? ",3" : ",0") + ",0,0,0", Slots(trees[0]));
            Assert.Contains(@"m_UnitNum text ""第1部隊""", trees[0]);
            // 2,250 minus 1,200 is 1,050, the total tree 3 shows with only the level-3 card.
            Assert.Contains(@"m_TotalPower text """ + (twoCards ? "2,250" : "1,200") + @"""", trees[0]);
            Assert.Contains(@"CardStatus(Clone)/m_HpLbl text ""150""", trees[1]);   // a long tap: the card's status
            if (twoCards)
            {
                Assert.DoesNotContain("PopupMultiSelect(Clone)", trees[2]);   // saved: the server's deck comes back
                Assert.Equal("3,0,0,0,0", Slots(trees[2]));
                // The save goes through, so no refusal popup opens, and the script's press on its
                // button is the one failing line; Assert.Single requires it to be the only FAIL
                // line.
                Assert.Equal("FAIL: no active object at PopupMultiSelect(Clone)/m_ButtonGridTrans/m_BaseButtonContent", Assert.Single(Regex.Matches(output, "FAIL:.*")).Value);   // no refusal to close
            }
            else
            {
                Assert.DoesNotContain("FAIL:", output);
                // One card: clearing it empties unit 1, so saving is refused with this message and
                // the power reads 0.
                Assert.Contains(@"PopupMultiSelect(Clone)/m_Text text ""第1部隊にはカードを1枚以上編成してください""", trees[2]);
                Assert.Contains(@"m_TotalPower text ""0""", trees[2]);
            }
            Assert.Equal("0,0,0,3,0", Slots(trees[3]));       // a card put in slot 4
            Assert.Contains(@"m_TotalPower text ""1,050""", trees[3]);
            // The saved card comes back packed to the left: the card in slot 4 moves to slot 1.
            Assert.Equal("3,0,0,0,0", Slots(trees[4]));       // after unit/unitSave: the deck the server holds
            Assert.Equal("3,5,0,0,0", Slots(trees[5]));       // auto edit weighing army 2: its weaker card first
            Assert.Contains(@"PopupMultiSelect(Clone)/m_Text text ""編成を保存しますか？""", trees[6]);   // the page shift asks first
            Assert.Contains(@"m_UnitNum text ""第2部隊""", trees[7]);
            Assert.Equal("3,5,0,0,0", Slots(trees[7]));
            Assert.Equal("5,3,0,0,0", Slots(trees[8]));       // auto edit, no army: the stronger card first
            Assert.Contains(@"PopupMultiSelect(Clone)/m_Text text ""編成を保存しますか？""", trees[9]);
            Assert.Contains("MainMenu(Clone) [MainMenu]", trees[10]);   // left unsaved
            // The extra unit/unitSave in the two-card run is the save made while clearing.
            Assert.Equal(new[] { "unit/unitList" }.Concat(Enumerable.Repeat("unit/unitSave", twoCards ? 3 : 2)), Paths(program, sent, "unit/"));
        }
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void TheAlbumRollsFiltersByArmyAndOpensACardsStatus(bool guestFirst)
    {
        using (var program = Program.NewPlayer())
        {
            int sent = program.Server.Requests.Count;
            // Chara A, of army 1, is moved to the end, so picking it from the filtered roll must
            // not open the first entry of the full list.
            if (guestFirst)   // the army-1 character last in the list: the filtered roll still opens its own entry
                program.Reply("album/albumList.json", "{\"code\":0,\"serverTime\":\"2026-12-14 08:00:00\",\"result\":{\"albumList\":["
                    + "{\"mstCharaID\":9001,\"subheadName\":\"Guest\",\"userCardList\":[]},{\"mstCharaID\":2,\"subheadName\":\"Chara B\",\"userCardList\":[]},"
                    + "{\"mstCharaID\":1,\"subheadName\":\"Chara A\",\"userCardList\":[{\"mstCardID\":1,\"cardNo\":11,\"albumFlg\":1}]}]}}");
            string output = program.RunScript("Release", "album.txt");
            Assert.DoesNotContain("FAIL:", output);
            var trees = Trees(output);
            // Distinct and sorted, because a roll can show a name more than once; the display
            // order is not checked.
            Assert.Equal(new[] { "Chara A", "Chara B", "Guest" }, Regex.Matches(trees[0], @"m_CharaName text ""(.*)""").Select(m => m.Groups[1].Value).Distinct().OrderBy(n => n));
            Assert.Equal(new[] { "Chara A" }, Regex.Matches(trees[1], @"m_CharaName text ""(.*)""").Select(m => m.Groups[1].Value));   // army 1 only
            Assert.Contains("AlbumCharaCardSelect(Clone)/m_CharaCardList/m_Root/m_CardPrefab(Clone) [CardInfo]", trees[2]);
            Assert.Contains(@"CardStatus(Clone)/m_HpLbl text ""150""", trees[3]);
            Assert.Contains(@"CardStatus(Clone)/m_SpecialSkillContentLbl text ""Flame Edge""", trees[3]);
            Assert.Contains("AlbumCharaCardSelect(Clone) [AlbumCharaCardSelect]", trees[4]);
            Assert.Contains("AlbumCharaSelect(Clone) [AlbumCharaSelect]", trees[5]);
            Assert.Contains("MainMenu(Clone) [MainMenu]", trees[6]);
            Assert.Equal(new[] { "album/albumList", "album/detail" }, Paths(program, sent, "album/"));
        }
    }

    static CardData4 Card(uint id) => new CardData4(new Dictionary<string, object> { { "mst_card_id", id } });

    /// <summary>
    /// Fields keep their default values until reflection sets them.
    /// </summary>
    static T Bare<T>() => (T)RuntimeHelpers.GetUninitializedObject(typeof(T));

    [Fact]
    public void UnitSavePacksCardsLeftAndAPickSwapsOrClearsTheSlot()
    {
        var group = Bare<UnitEditGroup>();
        var pack = typeof(UnitEditGroup).GetMethod("ArrangementEmptyCard", Any);
        // Id 0 stands for an empty slot; packing keeps the order of the filled ones.
        var cards = new List<CardData4> { Card(4), Card(0), Card(7), Card(0), Card(9) };
        var packed = (List<CardData4>)pack.Invoke(group, new object[] { cards });
        Assert.Equal(new uint[] { 4, 7, 9, 0, 0 }, packed.Select(c => c.CardId));

        typeof(UnitEditGroup).GetField("m_EditingCards", Any).SetValue(group, cards);
        // The pick goes to slot index 1.
        typeof(UnitEditGroup).GetField("m_ReplaceIndex", Any).SetValue(group, 1);
        var replace = typeof(UnitEditGroup).GetMethod("ReplaceCardParam", Any);
        // Card 9 is already in the unit, so it and the card in slot 1 change places.
        replace.Invoke(group, new object[] { Card(9) });   // a card already in the unit trades places
        Assert.Equal(new uint[] { 4, 9, 7, 0, 0 }, cards.Select(c => c.CardId));
        // Slot 1 now holds card 9, so picking card 9 again leaves the slot at id 0.
        replace.Invoke(group, new object[] { Card(9) });   // the slot's own card clears it
        Assert.Equal(new uint[] { 4, 0, 7, 0, 0 }, cards.Select(c => c.CardId));
    }

    [Fact]
    public void OnlyTheFirstUnitMustHoldACard()
    {
        var group = Bare<UnitEditGroup>();
        var check = typeof(UnitEditGroup).GetMethod("CheckUnitEmpty", Any);
        typeof(UnitEditGroup).GetField("m_EditingCards", Any).SetValue(group, new List<CardData4> { Card(0), Card(0) });
        // Index 1 is the second unit, which may be saved empty.
        typeof(UnitEditGroup).GetProperty("nowDeckIndex").SetValue(group, 1);
        Assert.False((bool)check.Invoke(group, null));   // unit 2 may be empty
        typeof(UnitEditGroup).GetField("m_EditingCards", Any).SetValue(group, new List<CardData4> { Card(0), Card(3) });
        typeof(UnitEditGroup).GetProperty("nowDeckIndex").SetValue(group, 0);
        // CheckUnitEmpty returns true only where saving must be refused; both cases give false.
        Assert.False((bool)check.Invoke(group, null));   // unit 1 with one card
    }

    [Fact]
    public void TheAlbumArmyFilterTakesArmy100ForEveryArmyFrom100AndTheGuestHasNoCrest()
    {
        var hashes = typeof(FilterPopupBase).GetField("SortStyleIndexes", Any);
        var status = typeof(PopupCharaFilter).GetField("filterStatus", Any);
        // Saved so that the finally block restores whatever other tests had set.
        object hashesBefore = hashes.GetValue(null), statusBefore = status.GetValue(null);
        var selected = typeof(PopupCharaFilter).GetMethod("IsSelectedArmy", Any);
        // The lock keeps other tests that set the same static fields from running at the same
        // time.
        lock (Program.Statics) try
        {
            hashes.SetValue(null, new uint[] { 1, 2, 100 });
            // Index 0 of filterStatus is "all"; index i+1 goes with SortStyleIndexes[i], so here
            // armies 1 and 100 are chosen.
            status.SetValue(null, new[] { false, true, false, true });   // "all" off; armies 1 and 100
            // 1 is chosen; 2 is not; 100 is chosen; 150 counts as army 100; 99 is below 100 and
            // not chosen.
            Assert.Equal(new[] { true, false, true, true, false },
                new uint[] { 1, 2, 100, 150, 99 }.Select(id => (bool)selected.Invoke(null, new object[] { id })));
            status.SetValue(null, new[] { true, false, false, false });   // nothing but "all": no army chosen, every army passes
            Assert.True((bool)selected.Invoke(null, new object[] { 1u }));
        }
        finally { hashes.SetValue(null, hashesBefore); status.SetValue(null, statusBefore); }

        var roll = Bare<AlbumCharaRoll>();
        var guest = new ListEntry2();
        guest.LoadEntryFields(new Dictionary<string, object> { { "mstCharaID", 9001L } }, 0);
        typeof(AlbumCharaRoll).GetField("charaList", Any).SetValue(roll, new List<ListEntry2> { guest });
        // The guest entry gives union 99, which the army filter above leaves out while any army is
        // chosen.
        Assert.Equal(99u, (uint)typeof(AlbumCharaRoll).GetMethod("GetNowUnionID", Any).Invoke(roll, new object[] { 3 }));
    }

    // the album list refused by the server: its dialog's button goes on to the album screen, which still opens (empty)
    [Fact]
    public void TheAlbumStillOpensAfterARefusedAlbumList()
    {
        using (var program = Program.NewPlayer())
        {
            // Code 1 with retryFlag 0 makes the server refuse the list and send popupData for the
            // alert.
            program.Reply("album/albumList.json", "{\"code\":1,\"serverTime\":\"2026-12-14 08:00:00\",\"result\":{\"retryFlag\":0,"
                + "\"popupData\":{\"title\":\"Album\",\"message\":\"Album closed\",\"rightBtnName\":\"OK\"}}}");
            // The script stops before it waits for Chara A, who never shows with an empty list.
            var lines = File.ReadAllLines(Path.Combine(Program.Root, "host", "album.txt")).TakeWhile(l => !l.StartsWith("until Chara A")).ToList();
            // Waits for the alert, presses its only button, then takes one tree.
            lines.AddRange(new[] { "until Album closed 10", "frames 30", "press PopupAlert(Clone)/m_ButtonGridTrans/m_BaseButtonContent", "seconds 3", "tree" });
            string output = program.Run("Release", lines.ToArray());
            Assert.DoesNotContain("FAIL:", output);
            Assert.DoesNotContain("Exception", output);
            Assert.Contains("AlbumCharaSelect(Clone) [AlbumCharaSelect]", Trees(output)[0]);
            // The loading overlay the request opened must be gone once the screen shows.
            Assert.DoesNotContain("ScreenManager/m_Loading [Loading]", Trees(output)[0]);
        }
    }
}
