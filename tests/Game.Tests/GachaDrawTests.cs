/*
 * Drives the game through a host `Program` for a new player, running command scripts and checking
 * the printed UI tree and the server request log. Each integration test may first override a stub
 * reply with `Reply`, reads `Server.Requests.Count` before running, then asserts on lines of
 * output and on the order of gacha and shop requests made after that point. Some tests build a
 * shorter script from the first lines of a shipped one, skipping `#` lines, and append their own
 * steps. The last test builds `PopupDataModel` straight from dictionaries shaped like a parsed
 * draw reply.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

public class GachaDrawTests
{
    /// <summary>
    /// Skips the first `from` requests, so login traffic recorded before the test's script does not
    /// count; callers read `Server.Requests.Count` just before running.
    /// </summary>
    static List<string> PathsFrom(Program program, int from)
    {
        return program.Server.Requests.Skip(from).Select(r => r.Path).ToList();
    }

    static string After(string output, string command)
    {
        // Output runs from the first echo of the command, marked by "> ", to the end; if the
        // command never ran, `IndexOf` gives -1 and `Substring` throws, failing the test.
        return output.Substring(output.IndexOf("> " + command));
    }

    [Fact]
    public void ATicketDrawShowsTheRepliedCardAndAStoneDrawWithoutPaidStonesGrantsNothing()
    {
        using (var program = Program.NewPlayer())
        {
            // Taken before the script runs, so `PathsFrom` sees only the requests this draw flow
            // caused.
            int from = program.Server.Requests.Count;
            string output = program.RunScript("Release", "gacha-draw.txt");
            Assert.DoesNotContain("FAIL:", output);
            // 3 tickets owned, 1 used; the result is the reply's card, new, then its reward popup
            Assert.Contains("PopupGachaConsumeConfirm(Clone)/m_HaveItemValueLbl text \"3\"", output);
            Assert.Contains("m_GachaResultStatus/m_CardNameLbl text \"Card B\"", output);
            Assert.Contains("m_GachaResultStatus/m_NewIcon", output);
            // The pattern lets the multiplication sign be absent, so the check holds whether or
            // not the text table adds it; the parentheses of "(Clone)" are escaped for the regex.
            Assert.Matches("m_ItemParent/m_Item\\(Clone\\)/m_Num text \"×?5\"", output);   // the count as the text table formats it
            // drawing again asks again: the confirm with the tickets owned
            Assert.Contains("m_HaveItemValueLbl text \"3\"", After(output, "call GachaResult(Clone) GachaResult OnAgainSingleGachaClick"));
            // 10 tickets asked, 3 owned: 7 short
            Assert.Contains("m_NotEnoughCountLbl text \"7\"", After(output, "call m_MultiGachaBtnItem"));
            // no paid stones: the shop, the store answers unpaid, the stones stay as the home reply gave them
            Assert.Contains("m_StoneNumText text \"50\"", output.Substring(output.LastIndexOf("> tree")));
            var paths = PathsFrom(program, from);
            // Exactly one draw was sent, even though the script opens the confirm again and tries
            // the multi draw.
            Assert.Single(paths, "gacha/gachaExec");
            // Only gacha, shop and item paths are kept, so home or news calls made on the way do
            // not affect the expected order.
            Assert.Equal(new[] { "gacha/gachaList", "gacha/gachaExec", "gacha/gachaList", "shop/top", "shop/receiptCheck", "shop/receiptCheck", "shop/top" },
                paths.Where(p => p.StartsWith("gacha/") || p.StartsWith("shop/") || p.StartsWith("item/")));
        }
    }

    [Fact]
    public void TheRatesListShowsEachCardsRateAndOpensACardsDetail()
    {
        using (var program = Program.NewPlayer())
        {
            int from = program.Server.Requests.Count;
            string output = program.RunScript("Release", "gacha-rates.txt");
            Assert.DoesNotContain("FAIL:", output);
            // The rarity header shows the per-rarity rates from the emissions reply.
            Assert.Contains("m_GachaDisChargeRareTypeItem(Clone)/m_RareRateLbl0 text \"80%\"", output);
            Assert.Contains("m_GachaDisChargeRareTypeItem(Clone)/m_RareRateLbl1 text \"20%\"", output);
            Assert.Contains("m_GachaDisChargeItem(Clone)/m_ItemNameLbl text \"Card A\"", output);
            // The per-card rate is printed with three decimals.
            Assert.Contains("m_GachaDisChargeItem(Clone)/m_ItemRateLbl text \"80.000%\"", output);
            Assert.Contains("PopupGachaDisChargeDetail(Clone)/m_CardNameLbl text \"Card B\"", output);
            Assert.Contains("m_SpecialSkillContentLbl text \"味方全体の攻撃力を上げる\"", output);
            Assert.Contains("web view at https://web.example/gacha/detail/10", output);
            // the list is asked for once and shown again from what was kept
            Assert.Equal(new[] { "gacha/gachaList", "gacha/gachaEmissions", "gacha/emissionsCardDetail" },
                PathsFrom(program, from).Where(p => p.StartsWith("gacha/")));
        }
    }

    [Fact]
    public void AGuaranteedPoolShowsItsRarityRateInTheListHeader()
    {
        using (var program = Program.NewPlayer())
        {
            // Rewrites the shipped emissions reply so its empty `decisionEmissions` holds one
            // rarity-4 pool at 100%; if the shipped text lacks that exact substring, `Replace`
            // changes nothing and the final check fails.
            program.Reply("gacha/gachaEmissions.json", File.ReadAllText(Path.Combine(program.ServerData, "gacha", "gachaEmissions.json")).Replace("\"decisionEmissions\":[]",
                "\"decisionEmissions\":[{\"rare\":4,\"rare_rate\":\"100%\",\"emissions_list\":[{\"reward_type\":1,\"reward_type_value\":2,\"reward_count\":1,\"card_rate\":\"100.000%\"}]}]"));
            // The first ten non-comment lines of the rates script log in and open the list; the
            // test then waits for "80.000%", lets frames run and prints the tree.
            var login = File.ReadAllLines(Path.Combine(Program.Root, "host", "gacha-rates.txt")).Where(l => !l.StartsWith("#")).Take(10);
            string output = program.Run("Release", login.Concat(new[] { "until 80.000% 5", "frames 30", "tree" }).ToArray());
            Assert.Contains("m_GachaDecisionDisChargeRareTypeListItem(Clone)/m_DecisionRareTypeLbls.m_RareValueLbls3 text \"100%\"", output);
        }
    }

    [Fact]
    public void EnoughPaidStonesDrawAfterTheSettlementCheckAndTheResultShowsAConvertedCard()
    {
        using (var program = Program.NewPlayer())
        {
            // Gives the player 500 paid stones so the stone draw can go ahead.
            program.Reply("main/alwaysProcess.json", File.ReadAllText(Path.Combine(program.ServerData, "main", "alwaysProcess.json"))
                .Replace("\"paymentStoneCount\":0", "\"paymentStoneCount\":500"));
            // A two-card reply: the second card has `status_kind` 3 and a `convert_item_list` of
            // five of item 2, which the result screen should show as a converted card.
            program.Reply("gacha/gachaExec.json", "{\"code\":0,\"serverTime\":\"2026-12-14 09:00:00\",\"result\":{\"getCard\":["
                + "{\"mst_card_id\":1,\"level\":1,\"max_level\":40,\"card_rare\":1,\"status_kind\":1},"
                + "{\"mst_card_id\":2,\"level\":1,\"max_level\":50,\"card_rare\":2,\"status_kind\":3,\"convert_item_list\":[{\"mst_item_id\":2,\"count\":5}]}],\"rewardList\":[]}}");
            // The first nine non-comment lines of the draw script reach the gacha page; the
            // appended steps pick the stone draw, confirm, skip the animation and open the second
            // tile.
            var login = File.ReadAllLines(Path.Combine(Program.Root, "host", "gacha-draw.txt")).Where(l => !l.StartsWith("#")).Take(9);
            int from = program.Server.Requests.Count;
            string output = program.Run("Release", login.Concat(new[] {
                "call m_SingleGachaBtnItem#2 GachaBtnItem OnGachaClick", "frames 30", "tree",
                "call PopupGachaConsumeConfirm(Clone) PopupGachaConsumeConfirm OnClickEnter", "seconds 5",
                "call GachaResultAnimation(Clone) GachaResultAnimation OnGachaSkip", "seconds 5", "tree",
                "call m_ItemTemplate(Clone)#2 CardGridItem OnItemTap", "seconds 3", "tree" }).ToArray());
            Assert.DoesNotContain("FAIL:", output);
            // 500 paid stones, 50 used
            Assert.Contains("m_HaveItemValueLbl text \"500\"", output);
            Assert.Contains("m_UseItemValueLbl text \"50<size=20></size>\"", output);
            // two tiles, the second opened: a converted card shows the item it became
            string tiles = After(output, "call GachaResultAnimation"), result = output.Substring(output.LastIndexOf("> tree"));
            // Splitting on a tile's path and subtracting one counts its occurrences in the tree
            // printed between the skip and the tile tap; two cards give two tiles.
            Assert.Equal(2, tiles.Substring(0, tiles.IndexOf("> call m_ItemTemplate")).Split("m_ItemRoot/m_ItemTemplate(Clone) [CardGridItem]").Length - 1);
            // The converted card is not shown as new.
            Assert.DoesNotContain("m_GachaResultStatus/m_NewIcon", result);
            Assert.Contains("m_ConvertItemNameLbl text \"Item B\"", result);
            Assert.Contains("m_ConvertItemCountPlusLbl text \"+5\"", result);
            // Only the "0/" prefix is checked, because the max follows it.
            Assert.Contains("m_LimitBreakCountLbl text \"0/\"", result);   // the limit breaks, then their max
            // The settlement check comes before the draw, and no second list request follows.
            Assert.Equal(new[] { "gacha/gachaList", "shop/receiptCheck", "gacha/gachaExec" },
                PathsFrom(program, from).Where(p => p.StartsWith("gacha/") || p.StartsWith("shop/")));
        }
    }

    // a draw of two tapped through card by card, without Skip: each tap moves on once the animator (the controller's
    // transitions the host gives) has reached the state the reveal waits for; the tap past the last card leaves for the result
    [Fact]
    public void TappingThroughAMultiDrawCardByCardReachesTheResult()
    {
        using (var program = Program.NewPlayer())
        {
            // Uses the multi-card variant of the draw reply, so the tap script has two reveals to
            // step through.
            program.Reply("gacha/gachaExec.json", File.ReadAllText(Path.Combine(Program.Root, "stubs", "GameServer", "data-variants", "gacha-multi", "gacha", "gachaExec.json")));
            string output = program.RunScript("Release", "gacha-tap.txt");
            Assert.DoesNotContain("FAIL:", output);
            // No skip call anywhere proves the result was reached by taps alone.
            Assert.DoesNotContain("OnGachaSkip", output);
            Assert.Equal(2, output.Substring(output.LastIndexOf("> tree")).Split("m_ItemRoot/m_ItemTemplate(Clone) [CardGridItem]").Length - 1);
        }
    }

    [Fact]
    public void AFactionSwitchRenamesThePageAndItsRatesAreAskedOncePerFaction()
    {
        using (var program = Program.NewPlayer())
        {
            // One single-draw entry reused for both factions, so only the faction id differs.
            string single = "\"single\":{\"gacha_set_id\":3001,\"gacha_name\":\"1回\",\"prize_count\":1,\"price_type\":2,\"price_value\":2,\"price_count\":1}";
            // A one-page list reply of `gachaType` 3 holding two factions, ids 1 and 2.
            program.Reply("gacha/gachaList.json", "{\"code\":0,\"serverTime\":\"2026-12-14 09:00:00\",\"result\":{\"gachaList\":[{\"gachaType\":3,"
                + "\"mstGachaDisplayID\":30,\"gachaDisplayName\":\"軍団召喚\",\"description\":\"\",\"mainImageList\":\"gacha_main_30\",\"unionGachaList\":["
                + "{\"mst_union_id\":1," + single + "},{\"mst_union_id\":2," + single + "}]}],\"itemList\":[]}}");
            // The first seven non-comment lines of the rates script log in; the test then waits
            // for the page's name itself.
            var login = File.ReadAllLines(Path.Combine(Program.Root, "host", "gacha-rates.txt")).Where(l => !l.StartsWith("#")).Take(7);
            // Opens the rates list, waits for a card rate to appear, then closes it.
            string[] rates = { "call m_GachaPageItem(Clone) GachaPageItem DischargeRateOnClick", "until 80.000% 5", "frames 30",
                "call PopupGachaDisChargeList(Clone) PopupGachaDisChargeList ClosePopup", "frames 30" };
            // Opens the faction popup, prints it, picks the n-th faction button, closes, and
            // prints again.
            string[] change(int n) => new[] { "call m_GachaPageItem(Clone) GachaPageItem OnUnionChangePopup", "frames 30", "tree",
                "call m_GachaUnionChangeBtnItem(Clone)#" + n + " GachaUnionChangeBtnItem OnClick",
                "call PopupGachaUnionChange(Clone) PopupGachaUnionChange ClosePopup", "frames 30", "tree" };
            int from = program.Server.Requests.Count;
            // Rates for faction A, switch to B, rates, back to A, rates, back to B, rates.
            string output = program.Run("Release", login.Concat(new[] { "until 軍団召喚 5", "frames 30" })
                .Concat(rates).Concat(change(2)).Concat(rates).Concat(change(1)).Concat(rates).Concat(change(2)).Concat(rates).ToArray());
            Assert.DoesNotContain("FAIL:", output);
            // the list names each faction; the current one can't be picked
            Assert.Contains("m_GachaUnionChangeBtnItem(Clone)/m_UnionChangeBtn button(not interactable)\nManagers/PopupManager/m_Root/PopupGachaUnionChange(Clone)/m_GachaUnionBtnRoot/m_GachaUnionChangeBtnItem(Clone)/m_UnionNameLbl text \"Union A\"", output.Replace("\r", ""));
            Assert.Contains("m_GachaPageItem(Clone)/m_UnionNameLbl text \"Union B\"", After(output, "call m_GachaUnionChangeBtnItem(Clone)#2"));
            // A, B, A again (kept), B again (kept)
            Assert.Equal(2, PathsFrom(program, from).Count(p => p == "gacha/gachaEmissions"));
        }
    }

    /// <summary>
    /// Builds a row like a parsed JSON object; a repeated key makes `ToDictionary` throw. Numbers
    /// are passed as `long`, as the model is expected to read them.
    /// </summary>
    static Dictionary<string, object> Row(params (string, object)[] pairs)
    {
        return pairs.ToDictionary(p => p.Item1, p => p.Item2);
    }

    [Fact]
    public void ADrawReplyIsSingleForOneCardMultiForMoreAndReadsTheResultKinds()
    {
        // One card gives `Mode` 1; `limitFlg` 0 gives not limited.
        var one = new PopupDataModel(Row(("getCard", new List<object> { Row(("mst_card_id", 2L), ("status_kind", 1L)) }), ("limitFlg", 0L)));
        Assert.Equal(1, one.Mode);
        Assert.False(one.IsLimited);
        Assert.Equal(1, one.CardList.Single().StatusKind);

        // Two cards give `Mode` 2; `limitFlg` 1 and `limit_add_max_level` 10 give a limited reply
        // with `Slot` 10.
        var two = new PopupDataModel(Row(("getCard", new List<object> {
            Row(("mst_card_id", 1L), ("status_kind", 2L)),
            Row(("mst_card_id", 2L), ("status_kind", 3L), ("convert_item_list", new List<object> { Row(("mst_item_id", 2L), ("count", 5L)) })) }),
            ("limit_add_max_level", 10L), ("limitFlg", 1L)));
        Assert.Equal(2, two.Mode);
        Assert.True(two.IsLimited);
        Assert.Equal(10, two.Slot);
        Assert.Equal(new[] { 2, 3 }, two.CardList.Select(c => c.StatusKind));
        // The convert item is read with an unsigned id and an int count.
        Assert.Equal((2u, 5), (two.CardList[1].ConvertItems[0].ItemId, two.CardList[1].ConvertItems[0].Count));
    }
}
