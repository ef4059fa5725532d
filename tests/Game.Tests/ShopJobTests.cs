/*
 * Drives the whole game program through host scripts and checks the shop, gacha and recovery flows
 * in two ways: by the text a script run prints (tree dumps, label texts, events) and by the
 * ordered request paths the stub server logged. Each flow test starts from a new player and notes
 * the server's request count before running, and PathsFrom compares only the requests made after
 * that mark. Replies can be replaced per endpoint before a run, so one script file serves several
 * server answers. The last test builds records straight from key/value rows to pin down the keys
 * and codes they read.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

public class ShopJobTests
{
    /// <summary>
    /// Skips the first `from` logged requests and keeps the order of the rest; e.g. with 12
    /// requests already logged while creating the player, from = 12 keeps the 13th onward.
    /// </summary>
    static List<string> PathsFrom(Program program, int from)
    {
        return program.Server.Requests.Skip(from).Select(r => r.Path).ToList();
    }

    [Theory]
    [InlineData(3)]
    [InlineData(1)]   // under 16: the age notice comes first, its Yes asks for the list
    public void AnUnpaidShopPurchaseShowsTheFailureAndGrantsNothing(int age)
    {
        using (var program = Program.NewPlayer())
        {
            string[] notice = { "frames 30", "tree", "call PopupCommonConfirmMessage(Clone) PopupCommonConfirmMessage OnClickYes" };
            // Rewrites the shop script for the age under test: the line ending "AgeSelectBtn 3"
            // gets the chosen age in place of 3, and for age 1 the three notice lines follow it.
            // All other lines pass unchanged, so age 3 runs the file exactly as written.
            var script = File.ReadAllLines(Path.Combine(Program.Root, "host", "shop.txt")).SelectMany(l => !l.EndsWith("AgeSelectBtn 3") ? new[] { l }
                : new[] { l.Replace(" 3", " " + age) }.Concat(age == 1 ? notice : new string[0]));
            // Taken before Run so that requests from player creation stay out of the comparison.
            int from = program.Server.Requests.Count;
            string output = program.Run("Release", script.ToArray());
            Assert.DoesNotContain("FAIL:", output);
            // the first screen after the age pick: the notice (under 16) or the list
            Assert.Equal(age == 1, output.Substring(output.IndexOf("> tree")).Split("\n> ")[0].Contains("PopupCommonConfirmMessage(Clone)"));
            Assert.Contains("m_ItemValLbl text \"980<size=24>円</size>\"", output);
            Assert.Contains("purchaseFailedEvent", output);
            // the stones after the failed purchase are those of the home reply
            Assert.Contains("m_StoneNumText text \"50\"", output.Substring(output.LastIndexOf("> tree")));
            // status check and settlement request, then the list again; no user data reload, no grant
            Assert.Equal(new[] { "shop/top", "shop/receiptCheck", "shop/receiptCheck", "shop/top" },
                PathsFrom(program, from).Where(p => p.StartsWith("shop/") || p.StartsWith("item/")));
        }
    }

    [Fact]
    public void AReceiptErrorOnTheStatusCheckIsShownAndNothingGoesToTheStore()
    {
        using (var program = Program.NewPlayer())
        {
            // A responseType 2 answer replaces the stub reply, and the script is cut before its
            // wait for purchaseFailedEvent. It waits for the error message instead, then runs 60
            // more frames so that any later settlement request would still be logged.
            program.Reply("shop/receiptCheck.1.json", "{\"code\":0,\"serverTime\":\"2026-12-14 09:00:00\",\"result\":{\"responseType\":2}}");
            // TakeWhile stops at the first line starting with "until purchaseFailedEvent" and
            // drops it and every line after it.
            var script = File.ReadAllLines(Path.Combine(Program.Root, "host", "shop.txt")).TakeWhile(l => !l.StartsWith("until purchaseFailedEvent"));
            int from = program.Server.Requests.Count;
            string output = program.Run("Release", script.Concat(new[] { "until 処理できないレシート情報です。 5", "frames 60" }).ToArray());
            Assert.DoesNotContain("FAIL:", output);
            Assert.DoesNotContain("purchaseFailedEvent", output);
            // the status check only: no settlement request
            Assert.Single(PathsFrom(program, from), p => p == "shop/receiptCheck");
        }
    }

    [Fact]
    public void AnItemRefillsBpAndNoStonesLeadToTheShop()
    {
        using (var program = Program.NewPlayer())
        {
            int from = program.Server.Requests.Count;
            // First half: with the default home data the recovery script must fill the BP slider
            // and send common/recovery.
            string output = program.RunScript("Release", "recovery.txt");
            Assert.DoesNotContain("FAIL:", output);
            // Carriage returns are removed so the "\n" right after 1 matches on any line ending,
            // and a value like 10 can't pass.
            Assert.Contains("m_BpGage/m_Slider slider 1\n", output.Replace("\r", ""));
            Assert.Contains("common/recovery", PathsFrom(program, from));

            // Second half: the no-stones home reply is swapped in and the mark is taken again. The
            // same item route must now end at the shop's age-check popup without any
            // common/recovery request.
            program.Reply("main/alwaysProcess.json", File.ReadAllText(Path.Combine(Program.Root, "stubs", "GameServer", "data-variants", "no-stones", "main", "alwaysProcess.json")));
            from = program.Server.Requests.Count;
            output = program.RunScript("Release", "recovery-no-stones.txt");
            Assert.DoesNotContain("FAIL:", output);
            Assert.Contains("PopupShopAgeCheck(Clone)", output);
            Assert.DoesNotContain("common/recovery", PathsFrom(program, from));
        }
    }

    [Theory]
    [InlineData("2026-12-31 23:59:59", 500, "2026/12/31 <color=#A8932C>23:59<size=14>:59</size></color>まで")]
    [InlineData("2027-01-05 09:05:03", 1500, "2027/01/05 <color=#A8932C>09:05<size=14>:03</size></color>まで")]
    public void TheGachaTopShowsAPageAndATabPerGacha(string end, int multiPrice, string period)
    {
        using (var program = Program.NewPlayer())
        {
            // Edits the stub gacha list in three places: the end time, the multi-draw price_count
            // of 500, and gacha type 1, which becomes type 4 with a sub name. Each case pairs an
            // end time with the label expected, with slashes in the date, hours and minutes
            // coloured and seconds in a smaller size.
            program.Reply("gacha/gachaList.json", File.ReadAllText(Path.Combine(program.ServerData, "gacha", "gachaList.json"))
                .Replace("2026-12-31 23:59:59", end).Replace("\"price_count\":500", "\"price_count\":" + multiPrice)
                .Replace("\"gachaType\":1,", "\"gachaType\":4,\"gachaDisplaySubName\":\"夏祭り\","));
            int from = program.Server.Requests.Count;
            string output = program.RunScript("Release", "gacha.txt");
            Assert.DoesNotContain("FAIL:", output);
            Assert.Contains("gacha/gachaList", PathsFrom(program, from));
            Assert.Contains("m_PeriodLbl text \"" + period + "\"", output);
            Assert.Contains("m_MultiGachaBtnItem/m_GachaUseItemCountLbl text \"" + multiPrice + "\"", output);
            Assert.Contains("m_GachaEventNameLbl text \"ノーマル召喚\\n夏祭り\"", output);   // a type-4 tab: its name, then its sub name
            // the NEW badge of the second tab goes once that tab is open
            int second = output.LastIndexOf("> tree");
            Assert.Contains("m_ButtonContent(Clone)/m_NewIcon", output.Substring(0, second));
            Assert.DoesNotContain("m_ButtonContent(Clone)/m_NewIcon", output.Substring(second));
        }
    }

    /// <summary>
    /// Builds the rows the record constructors read; a repeated key would make ToDictionary throw.
    /// </summary>
    static Dictionary<string, object> Row(params (string, object)[] pairs)
    {
        return pairs.ToDictionary(p => p.Item1, p => p.Item2);
    }

    [Fact]
    public void GachaShopAndSettlementRecordsReadTheKeysTheFlowsRestOn()
    {
        // A limit_flg of 2 still reads as a set LimitFlag.
        var once = new GachaDetail(Row(("limit_flg", 2L), ("price_type", 0L), ("price_count", 50L)));
        Assert.True(once.LimitFlag);
        // A row with no end time leaves EndTime at DateTime's default and no single-roll detail.
        var noEnd = new GachaInfo(Row(("gachaType", 1L)));
        Assert.Equal(default(System.DateTime), noEnd.EndTime);
        Assert.Null(noEnd.SingleRoll);

        // Integer values are given as long; purchaseStatus 1 maps to OverBillingPurchase and
        // overFlg true to IsOver.
        var shop = new ShopResponse(Row(("overFlg", true), ("shopDataList", new List<object> {
            Row(("store_product_id", "a"), ("shop_price", 120L), ("purchaseStatus", 1L)) })));
        Assert.True(shop.IsOver);
        Assert.Equal(GameDataRecord.PurchaseStatus.OverBillingPurchase, shop.ShopItems.Single().CurrentPurchaseStatus);

        // Each numeric code maps to an enum member: responseType 3 to IsSettlement, status 1 to
        // Start and processType 2 to Use. settlementID 7 comes back unsigned.
        var settlement = new GameResponse(Row(("responseType", 3L), ("settlementID", 7L), ("status", 1L), ("processType", 2L)));
        Assert.Equal(GameResponse.ResponseKind.IsSettlement, settlement.Kind);
        Assert.Equal(GameResponse.PhaseKind.Start, settlement.Phase);
        Assert.Equal(GameResponse.PurchaseMode.Use, settlement.Mode);
        Assert.Equal(7UL, settlement.SettlementId);
    }
}
