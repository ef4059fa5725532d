using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

/// <summary>Rules the gacha, shop and recovery jobs rest on, run on the engine stand-in in process (the host's prefab parts).</summary>
[Collection("Engine")]
public class ShopRuleTests : EngineTest
{
    /// <summary>
    /// Reaches public and non-public instance members, so the fields read and methods called here
    /// need not be public.
    /// </summary>
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    public override void Dispose()
    {
        base.Dispose();
        UserSession.SetUserItems(new List<UserItem>());
        UserSession.SetPaymentStoneCount(0);
        UserSession.SetFreeStoneCount(0);
    }

    static Dictionary<string, object> Row(params (string, object)[] pairs) => pairs.ToDictionary(p => p.Item1, p => p.Item2);

    /// <summary>
    /// Reads an instance field by name and casts it. A wrong name makes GetField return null, and
    /// GetValue then throws a NullReferenceException.
    /// </summary>
    static T Get<T>(object o, string field) => (T)o.GetType().GetField(field, Any).GetValue(o);

    /// <summary>
    /// Builds an owned item with its id and count given as long values, as the record reads them.
    /// </summary>
    static UserItem Item(uint id, int count) => new UserItem(Row(("mst_item_id", (long)id), ("count", (long)count)));

    // price type 1 counts all stones and owning the price is enough (consume: content at y 119); type 0 counts paid stones
    // only, so free ones don't help (billing shortage: y 86). (Type 0 enough and item short: GachaDrawTests.)
    [Theory]
    [InlineData(1, 20, 40, 60, 119f, "m_HaveItemValueLbl", "60")]
    [InlineData(0, 20, 900, 50, 86f, null, null)]
    public void GachaCheckCountsWhatThePriceTypeSpendsAndShowsTheModeAndTheDifference(int priceType, int paid, int free, int price, float contentY, string label, string text)
    {
        Engine.Build<ResourceManager>();
        var manager = Engine.Build<PopupManager>();
        UserSession.SetPaymentStoneCount(paid);
        UserSession.SetFreeStoneCount(free);
        UserSession.SetUserItems(new List<UserItem> { Item(5, 3) });
        var gacha = new GachaInfo(Row(("gachaType", 1L), ("gachaDisplayName", "G")));
        // Worked cases: type 1 counts 20 + 40 = 60 against a price of 60, so the held label shows
        // 60. Type 0 counts only the 20 paid stones against 50, and the 900 free stones are
        // ignored.
        GachaManager.GachaCheck(gacha, new GachaDetail(Row(("price_type", (long)priceType), ("price_value", 5L), ("price_count", (long)price), ("prize_count", 1L))), -1);
        // Steps five frames so the popup is open before the root is searched; the true argument
        // also finds inactive children.
        for (int i = 0; i < 5; i++) Engine.Step();
        var popup = Get<Transform>(manager, "m_Root").GetComponentInChildren<PopupGachaConsumeConfirm>(true);
        Assert.Equal(contentY, Get<Text>(popup, "m_ContentLbl").transform.localPosition.y);
        if (label != null) Assert.Equal(text, Get<Text>(popup, label).text);
    }

    // one digit moves nothing; each more digit moves the count 12 right, the price 8 right, the icon 15 left; 1000 counts as three
    [Theory]
    [InlineData(1, 5, 0f, 0f, 0f)]
    [InlineData(10, 99, 12f, 8f, -15f)]
    [InlineData(100, 1000, 24f, 16f, -30f)]
    public void ADrawButtonsLabelsMoveByTheirDigitCount(int prize, int price, float countX, float priceX, float iconX)
    {
        var button = Engine.Build<GachaBtnItem>();
        // Worked case: prize 100 has two digits more than one, so the count moves 2 × 12 = 24.
        // Price 1000 is treated as three digits, so the price moves 2 × 8 = 16 and the icon 2 ×
        // −15 = −30.
        typeof(GachaBtnItem).GetMethod("SetGachaCountPosition", Any).Invoke(button,
            new object[] { new GachaDetail(Row(("prize_count", (long)prize), ("price_count", (long)price))) });
        Assert.Equal(countX, Get<GameObject>(button, "m_GachaCountLblObj").transform.localPosition.x);
        Assert.Equal(priceX, Get<GameObject>(button, "m_GachaUseItemCountLblObj").transform.localPosition.x);
        Assert.Equal(iconX, Get<Image>(button, "m_ItemIconImg").transform.localPosition.x);
    }

    [Fact]
    public void AGachaWithoutAnEndTimeHidesItsPeriod()
    {
        var page = Engine.Build<GachaPageItem>();
        // A GachaInfo with only gachaType has no end time, so the period root must end up inactive
        // and its label null or empty.
        typeof(GachaPageItem).GetMethod("SetupPeriod", Any).Invoke(page, new object[] { new GachaInfo(Row(("gachaType", 1L))) });
        Assert.False(Get<GameObject>(page, "m_GachaPeriodRoot").activeSelf);
        Assert.True(string.IsNullOrEmpty(Get<Text>(page, "m_PeriodLbl").text));
    }

    // the recovery popup lists the stones, then the owned items of the gauge's category (7 BP, 8 SP) inside their date window
    [Theory]
    [InlineData(BuildConfig.PointType.BP, new uint[] { 1, 11 })]
    [InlineData(BuildConfig.PointType.SP, new uint[] { 1, 12 })]
    public void TheRecoveryPopupListsOwnedItemsOfTheGaugesCategoryInTheirDateWindow(BuildConfig.PointType point, uint[] listed)
    {
        // Times relative to now keep the date windows valid whenever the test runs. Item 11
        // (category 7) and item 12 (category 8) are current, item 13 has already ended and item 14
        // has not started. Item 15 is current but owned 0, and item 16 has no master row. So BP
        // lists only 11 and SP only 12, each after the stones entry 1.
        string past = DateTime.Now.AddDays(-2).ToString("yyyy-MM-dd HH:mm:ss"),
            soon = DateTime.Now.AddDays(2).ToString("yyyy-MM-dd HH:mm:ss"), lastWeek = DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd HH:mm:ss");
        var table = new ItemMaster();
        foreach (var (id, category, start, end) in new (uint, long, string, string)[] {
            (11, 7, past, soon), (12, 8, past, soon), (13, 7, lastWeek, past), (14, 7, soon, soon), (15, 7, past, soon) })
            table.data.Add(id.ToString(), new ItemMaster(Row(("mst_item_id", (long)id), ("item_category", category), ("start_time", start), ("end_time", end))));
        // Sets the table as the private static instance that lookups read; the finally releases it
        // so that later tests never see these rows.
        typeof(MasterTable<ItemMaster>).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, table);
        try
        {
            UserSession.SetUserItems(new List<UserItem> { Item(11, 2), Item(12, 1), Item(13, 1), Item(14, 1), Item(15, 0), Item(16, 4) });
            Engine.Build<InputManager>();
            Engine.Step();
            var popup = Engine.Build<PopupRecovery>();
            // Opened with an empty string and the gauge type; the listed ids are read from the
            // popup's m_ItemIds field.
            popup.Open("", point);
            Assert.Equal(listed, Get<List<uint>>(popup, "m_ItemIds"));
        }
        finally { MasterTable<ItemMaster>.ReleaseTable(); }
    }
}
