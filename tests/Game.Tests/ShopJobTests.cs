using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

public class ShopJobTests
{
    static List<string> PathsFrom(Program program, int from)
    {
        return program.Server.Requests.Skip(from).Select(r => r.Path).ToList();
    }

    [Fact]
    public void AnUnpaidShopPurchaseShowsTheFailureAndGrantsNothing()
    {
        using (var program = Program.NewPlayer())
        {
            int from = program.Server.Requests.Count;
            string output = program.RunScript("Release", "shop.txt");
            Assert.DoesNotContain("FAIL:", output);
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
    public void AnItemRefillsBpAndNoStonesLeadToTheShop()
    {
        using (var program = Program.NewPlayer())
        {
            int from = program.Server.Requests.Count;
            string output = program.RunScript("Release", "recovery.txt");
            Assert.DoesNotContain("FAIL:", output);
            Assert.Contains("m_BpGage/m_Slider slider 1\n", output.Replace("\r", ""));
            Assert.Contains("common/recovery", PathsFrom(program, from));

            program.Reply("main/alwaysProcess.json", File.ReadAllText(Path.Combine(Program.Root, "stubs", "GameServer", "data-variants", "no-stones", "main", "alwaysProcess.json")));
            from = program.Server.Requests.Count;
            output = program.RunScript("Release", "recovery-no-stones.txt");
            Assert.DoesNotContain("FAIL:", output);
            Assert.Contains("PopupShopAgeCheck(Clone)", output);
            Assert.DoesNotContain("common/recovery", PathsFrom(program, from));
        }
    }

    [Fact]
    public void TheGachaTopShowsAPageAndATabPerGacha()
    {
        using (var program = Program.NewPlayer())
        {
            int from = program.Server.Requests.Count;
            string output = program.RunScript("Release", "gacha.txt");
            Assert.DoesNotContain("FAIL:", output);
            Assert.Contains("gacha/gachaList", PathsFrom(program, from));
            Assert.Contains("m_PeriodLbl text \"2026/12/31 <color=#A8932C>23:59<size=14>:59</size></color>まで\"", output);
            Assert.Contains("m_MultiGachaBtnItem/m_GachaUseItemCountLbl text \"500\"", output);
            // the NEW badge of the second tab goes once that tab is open
            int second = output.LastIndexOf("> tree");
            Assert.Contains("m_ButtonContent(Clone)/m_NewIcon", output.Substring(0, second));
            Assert.DoesNotContain("m_ButtonContent(Clone)/m_NewIcon", output.Substring(second));
        }
    }

    static Dictionary<string, object> Row(params (string, object)[] pairs)
    {
        return pairs.ToDictionary(p => p.Item1, p => p.Item2);
    }

    [Fact]
    public void GachaShopAndSettlementRecordsReadTheKeysTheFlowsRestOn()
    {
        var once = new GachaDetail(Row(("limit_flg", 2L), ("price_type", 0L), ("price_count", 50L)));
        Assert.True(once.LimitFlag);
        var noEnd = new GachaInfo(Row(("gachaType", 1L)));
        Assert.Equal(default(System.DateTime), noEnd.EndTime);
        Assert.Null(noEnd.SingleRoll);

        var shop = new ShopResponse(Row(("overFlg", true), ("shopDataList", new List<object> {
            Row(("store_product_id", "a"), ("shop_price", 120L), ("purchaseStatus", 1L)) })));
        Assert.True(shop.IsOver);
        Assert.Equal(GameDataRecord.PurchaseStatus.OverBillingPurchase, shop.ShopItems.Single().CurrentPurchaseStatus);

        var settlement = new GameResponse(Row(("responseType", 3L), ("settlementID", 7L), ("status", 1L), ("processType", 2L)));
        Assert.Equal(GameResponse.ResponseKind.IsSettlement, settlement.Kind);
        Assert.Equal(GameResponse.PhaseKind.Start, settlement.Phase);
        Assert.Equal(GameResponse.PurchaseMode.Use, settlement.Mode);
        Assert.Equal(7UL, settlement.SettlementId);
    }
}
