using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Skinship (K4) and the correlation chart (T6), each run from the start as the host joins it.</summary>
public class SkinshipCorrelationTests
{
    static string[] Trees(string output) => output.Split("> tree").Skip(1).ToArray();
    static string[] Paths(Program program, int from, string prefix) =>
        program.Server.Requests.Skip(from).Select(r => r.Path).Where(p => p.StartsWith(prefix)).ToArray();

    // K4: card list → card 2's skinship status → transfer (quartz 3, 0, 1500, 12: category 3 capped at 999; Mix off at 0)
    // → 2 of category 3 → Mix (skinship/process) → the skinship story → the status again: the map total, the stat-up
    // popup, the new-story popup → the card's story list
    [Fact]
    public void APerfumeMixPlaysTheSkinshipStoryAndShowsWhatItRaised()
    {
        using (var program = Program.NewPlayer())
        {
            program.Reply("skinship/process.json", File.ReadAllText(Path.Combine(program.ServerData, "skinship", "process.json"))
                .Replace("\"newStoryNames\":[\"二人の約束\"]", "\"newStoryNames\":[\"二人の約束\",\"雨の日\"]"));
            int sent = program.Server.Requests.Count;
            string output = program.RunScript("Release", "skinship.txt");
            Assert.DoesNotContain("FAIL:", output);
            Assert.Equal(new[] { "skinship/breakawayCardList", "skinship/process" }, Paths(program, sent, "skinship/"));
            var trees = Trees(output);
            Assert.Contains("SkinShipCardStatus(Clone)/m_CardStatusName/m_Name text \"Card B\"", trees[0]);
            Assert.Contains("m_MixButton button(not interactable)", trees[1]);
            Assert.Contains("m_PerfumeMaxCountLbl text \"999\"", trees[2]);
            Assert.Contains("get_Count -> 2", output);
            Assert.Contains("m_MixButton button\n", trees[3].Replace("\r", ""));
            Assert.Contains("m_ComText/m_Text: \"いい香り\"", output);
            Assert.Contains("m_PersonalTotalScorePointLbl text \"3.4", trees[4]);
            Assert.Contains("PopupSkinShipParamUpResult(Clone)/m_MessageLbl text \"Status B\"", trees[4]);
            Assert.Contains("PopupSkinShipReleaseStoryList(Clone)/m_StoryNameLbl text \"二人の約束、雨の日\"", trees[5]);
            Assert.Contains("MenuCardStorySelect(Clone) [MenuCardStory]", trees[6]);
        }
    }

    // K4 evolution: a session that opens evolution (evolutionFlg 1) → the evolution button → confirm →
    // skinship/evolution → the awakening story → the evolution result → a touch → the status, evolved (no button)
    [Fact]
    public void AnOpenedEvolutionPlaysItsStoryAndShowsTheResult()
    {
        using (var program = Program.NewPlayer())
        {
            program.Reply("skinship/process.json", File.ReadAllText(Path.Combine(Program.Root, "stubs", "GameServer", "data-variants", "skinship-evolution", "skinship", "process.json")));
            int sent = program.Server.Requests.Count;
            string output = program.RunScript("Release", "skinship-evolution.txt");
            Assert.DoesNotContain("FAIL:", output);
            Assert.Equal(new[] { "skinship/breakawayCardList", "skinship/process", "skinship/evolution" }, Paths(program, sent, "skinship/"));
            var trees = Trees(output);
            Assert.Contains("SkinShipCardStatus(Clone)/m_EvolutionBtn\n", trees[0].Replace("\r", ""));
            Assert.Contains("PopupEvolutionConfirmation(Clone)", trees[1]);
            Assert.Contains("m_ComText/m_Text: \"もっと強くなれる\"", output);
            Assert.Contains("SkinShipEvolutionResult(Clone)/m_TouchGuard", trees[2]);
            Assert.Contains("SkinShipCardStatus(Clone) [SkinShipCardStatusMenu]", trees[3]);
            Assert.DoesNotContain("SkinShipCardStatus(Clone)/m_EvolutionBtn\n", trees[3].Replace("\r", ""));
        }
    }

    // T6: the chart (correlation/correlationList) opens on army 1 with Chara A. Favourite 1 (Chara A): no request for A;
    // Chara B made favourite (correlation/favoriteChara); its relation read (correlation/readCorrelation) → the popup → its
    // story button → army 1's stories. Favourite 2 (Chara B): A's button is on and sends the request, then B's again
    // (A is the favourite now); the popup closed (its close, not the story button) leaves the chart where it was
    [Theory]
    [InlineData(1, "OnButtonPressed 0", "m_Item/m_ButtonFavo button(not interactable)", 1, "MainStorySelect(Clone) [")]
    [InlineData(2, "OnEnter", "m_Item/m_ButtonFavo button\n", 2, "MenuStoryCorrelation(Clone) [")]
    public void TheCorrelationChartSetsAFavouriteAndReadsARelation(int favourite, string close, string favoButtonOfA, int favoRequests, string after)
    {
        using (var program = Program.NewPlayer())
        {
            string home = File.ReadAllText(Path.Combine(program.ServerData, "main", "alwaysProcess.json"));
            program.Reply("main/alwaysProcess.json", home.Replace("\"favorite_chara_id\":1", "\"favorite_chara_id\":" + favourite));
            int sent = program.Server.Requests.Count;
            string output = program.Run("Release", File.ReadAllLines(Path.Combine(Program.Root, "host", "correlation.txt"))
                .Select(l => l.Replace("PopupCorrelationRead OnButtonPressed 0", "PopupCorrelationRead " + close)).ToArray());
            Assert.DoesNotContain("FAIL:", output);
            Assert.Equal(new[] { "correlation/correlationList" }.Concat(Enumerable.Repeat("correlation/favoriteChara", favoRequests))
                .Append("correlation/readCorrelation"), Paths(program, sent, "correlation/"));
            var trees = Trees(output).Select(t => t.Replace("\r", "")).ToArray();
            Assert.Contains("m_Item/m_ArmyName text \"Union <size=40>A</size>\"", trees[0]);
            Assert.Contains("m_Item/m_CharaName text \"Chara A\"", trees[0]);
            Assert.Contains(favoButtonOfA, trees[0]);
            Assert.Contains("m_Item/m_CharaName text \"Chara B\"", trees[1]);
            Assert.Contains("m_Item/m_ButtonFavo button(not interactable)", trees[1]);   // made the favourite
            Assert.Contains("PopupCorrelationRead(Clone)/m_Message text \"幼なじみの二人\"", trees[2]);
            Assert.Contains("PopupCorrelationRead(Clone)/m_ButtonText text \"Union Aのストーリーへ\"", trees[2]);
            Assert.Contains(after, trees[3]);
            Assert.DoesNotContain("PopupCorrelationRead(Clone)", trees[3]);
        }
    }

    // the transfer's rules on other stock (999, 1000, none, 5): each category's cap is min(owned, 999); Mix is off while
    // every count is 0, on once one is not, off again when it is set back to 0; back returns to the card's status
    [Fact]
    public void EachPerfumeIsCappedAtTheStockOr999AndMixWantsACount()
    {
        using (var program = Program.NewPlayer())
        {
            string home = File.ReadAllText(Path.Combine(program.ServerData, "main", "alwaysProcess.json"));
            program.Reply("main/alwaysProcess.json", Regex.Replace(home, @"""userItemDataList"":\[[^\]]*\]",
                @"""userItemDataList"":[{""mst_item_id"":10,""count"":999},{""mst_item_id"":11,""count"":1000},{""mst_item_id"":13,""count"":5}]"));
            var commands = File.ReadAllLines(Path.Combine(Program.Root, "host", "skinship.txt")).TakeWhile(l => !l.StartsWith("call m_TransferPefumeItems")).ToList();
            for (int i = 0; i < 4; i++)
                commands.AddRange(new[] { $"call m_TransferPefumeItems{i} SkinShipTransferPerfumeItem OnClick", "seconds 1", "tree",
                    "call PopupTransferPerfumeSlider(Clone) PopupTransferPerfumeSlider ClosePopup", "seconds 1" });
            commands.AddRange(new[] { "call m_TransferPefumeItems3 SkinShipTransferPerfumeItem OnClick", "seconds 1",
                "call PopupTransferPerfumeSlider(Clone) PopupTransferPerfumeSlider OnCountUp", "call PopupTransferPerfumeSlider(Clone) PopupTransferPerfumeSlider OnEnter", "seconds 1", "tree",
                "call m_TransferPefumeItems3 SkinShipTransferPerfumeItem OnClick", "seconds 1",
                "call PopupTransferPerfumeSlider(Clone) PopupTransferPerfumeSlider OnCountDown", "call PopupTransferPerfumeSlider(Clone) PopupTransferPerfumeSlider OnEnter", "seconds 1", "tree",
                "call SkinShipTransferPerfume(Clone) SkinShipTransferPerfumeMenu OnBack", "seconds 3", "tree" });
            string output = program.Run("Release", commands.ToArray());
            Assert.DoesNotContain("FAIL:", output);
            var trees = Trees(output).Skip(2).ToArray();   // the card status and the transfer screen first
            string Max(string tree) => Regex.Match(tree, @"m_PerfumeMaxCountLbl text ""(\d+)""").Groups[1].Value;
            Assert.Equal(new[] { "999", "999", "0", "5" }, trees.Take(4).Select(Max));
            Assert.Contains("m_CountUpButton button(not interactable)", trees[2]);   // nothing owned: no count
            Assert.Contains("m_MixButton button(not interactable)", trees[3]);        // all counts 0
            Assert.Contains("m_MixButton button\n", trees[4].Replace("\r", ""));      // one perfume chosen
            Assert.Contains("m_MixButton button(not interactable)", trees[5]);        // set back to 0
            Assert.Contains("SkinShipCardStatus(Clone)/m_CardStatusName/m_Name text \"Card B\"", trees[6]);   // back: the same card's status
        }
    }
}
