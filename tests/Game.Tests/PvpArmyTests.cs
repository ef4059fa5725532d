using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class PvpArmyTests
{
    static string[] PathsAfter(Program program, int skip, string prefix)
    {
        return program.Server.Requests.Skip(skip).Select(r => r.Path).Where(p => p.StartsWith(prefix)).ToArray();
    }

    // B5: Battle → PvP → the opponent list (pvp/battlePlayerList) → an opponent → confirm (both decks; a card tap opens
    // the card drum, its button turns it) → start → pvp/generator → the Battle scene with the PvP data → pvp/result → the
    // list, on a won and on a lost battle log
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void APvpBattleGoesFromTheOpponentListThroughTheConfirmToTheBattleAndItsResult(bool lost)
    {
        using (var program = Program.NewPlayer())
        {
            if (lost) program.Reply("pvp/generator.json", File.ReadAllText(Path.Combine(Program.Root, "stubs", "GameServer", "data-variants", "pvp-lost", "pvp", "generator.json")));
            int before = program.Server.Requests.Count;
            string output = program.RunScript("Release", "pvp.txt");
            Assert.DoesNotContain("FAIL:", output);
            Assert.Contains("m_EnemyItem(Clone)/m_NameText: \"Rival Mio\"", output);
            Assert.Contains("m_ConfirmInfoWindow/m_NameText text \"Player One\"", output);
            Assert.Contains("m_ConfirmInfoWindow/m_PowerText text \"1,500\"", output);
            Assert.Contains("m_CardsDrum/m_trnsTop/m_CardOrigin(Clone) [CardInfo", output);   // the drum's front card
            Assert.Contains("m_BattleUIMgr/m_HealPointText: \"2/4\"", output);   // pvp/generator's recovery points
            Assert.Contains("m_BattleUIMgr/m_BossNameText: \"Rival Ren\"", output);   // the opponent named in the battle data
            Assert.Equal(new[] { "pvp/battlePlayerList", "pvp/generator", "pvp/result", "pvp/battlePlayerList" }, PathsAfter(program, before, "pvp/"));
        }
    }

    // B6: Story → Main → the army select (each army's chapter count and chapters read through) → army 2's story page → home → Skinship → a card's
    // personal map (category names and values) → a category's window (each bonus as a share of the category's maximum)
    [Fact]
    public void TheArmySelectCountsReadChaptersAndThePersonalMapShowsACategorysShares()
    {
        using (var program = Program.NewPlayer())
        {
            program.Reply("story/storyList.json", File.ReadAllText(Path.Combine(Program.Root, "stubs", "GameServer", "data-variants", "story-progress", "story", "storyList.json")));
            int before = program.Server.Requests.Count;
            string output = program.RunScript("Release", "army-select.txt");
            Assert.DoesNotContain("FAIL:", output);
            foreach (string shown in new[] { "m_ChapterNums0 text \"3\"", "m_ProgressNums0 text \"2\"", "m_ChapterNums1 text \"2\"", "m_ProgressNums1 text \"0\"" })
                Assert.Contains("ArmySelect(Clone)/" + shown, output);
            string army2 = "MainStorySelect(Clone)/m_ArmyPage/RectTransform1/m_PageItem/m_ChapterGroup/m_ChapterPrefab(Clone) [ChapterSelectItem]";
            Assert.Equal(2, output.Split('\n').Count(line => line.EndsWith(army2)));   // army 2's button opens its page: two chapters
            Assert.Contains("m_PersonalMapMenu/m_TextLbls1 text \"Personal G\"", output);
            Assert.Contains("m_PersonalMapParameterCategory/m_ValueTexts1 text \"100\"", output);
            Assert.Contains("m_PersonalCategoryWindow/m_LineTexts0 text \"Status B 30%\"", output);   // 37 of 120: 30.8, floored
            Assert.Contains("m_PersonalCategoryWindow/m_LineTexts1 text \"Status A 50%\"", output);
            Assert.Contains("story/storyList", PathsAfter(program, before, "story/"));
        }
    }

    // the opponent list reply: nothing is read without "battleUserData"; an opponent's deck is one deck; an empty card id is 0
    [Fact]
    public void TheOpponentListReadsThePlayerAndEachOpponentsDeck()
    {
        Assert.Null(new ScreenDataHandler(MiniJSON.Json.Deserialize("{\"mstPvpID\":4}")).EnemyEntries);
        var list = new ScreenDataHandler(MiniJSON.Json.Deserialize(
            "{\"battleUserData\":{\"name\":\"P\",\"level\":7,\"deckDataList\":[{\"mstCardIDs\":[1,null,2]}]},\"mstPvpID\":4," +
            "\"enemyUserDataList\":[{\"enemyUserID\":9,\"enemyUserName\":\"R\",\"enemyUserLevel\":3,\"deckDataList\":{\"totalPower\":1500,\"mstCardIDs\":[2]}}]}"));
        Assert.Equal(4u, list.PvpId);
        Assert.Equal(new uint[] { 1, 0, 2 }, list.UserData.JLPFFKDFKJA[0].CardIds);
        EnemyUserInfo enemy = list.EnemyEntries[0].IJFEAAFJFAJ;
        Assert.Equal((9u, "R", 3u, 1500u), (enemy.UserId, enemy.UserName, enemy.UserLevel, enemy.Deck.TotalPower));
        Assert.Equal(new uint[] { 2 }, list.EnemyEntries[0].JLPFFKDFKJA.CardIds);
    }

    // the radar: a value is kept within 0–100 and lifted by 10 off the centre; the first category points up
    [Fact]
    public void ThePersonalMapClampsValuesAndPlacesTheFirstCategoryOnTop()
    {
        var values = new List<int> { -5, 0, 50, 100, 130 };
        PersonalMapConverter.MapAdjustmenValue(values);
        Assert.Equal(new[] { 10, 10, 60, 110, 110 }, values);
        List<Vector2> vertices = PersonalMapConverter.ConvertCoordinateList(values, 100f);
        Assert.Equal(0f, vertices[0].x, 3);
        Assert.Equal(100f * 10 / 110, vertices[0].y, 3);
        Assert.Equal(100f * 60 / 110, vertices[2].magnitude, 3);
        Assert.Equal(100f, vertices[4].magnitude, 3);
        Assert.Equal(vertices[3].x, PersonalMapConverter.ConvertCoordinate(130, 3, 100f, 10).x, 3);
    }

    // an opponent's deck listed shorter than the five slots: the confirm still sets up every slot, the info window and the start
    [Fact]
    public void TheConfirmTakesAnOpponentDeckListedShorterThanFiveCards()
    {
        using (var program = Program.NewPlayer())
        {
            program.Reply("pvp/battlePlayerList.json", File.ReadAllText(Path.Combine(Program.Root, "stubs", "GameServer", "data", "pvp", "battlePlayerList.json"))
                .Replace("[2,1,0,0,0]", "[2,1]"));
            string output = program.RunScript("Release", "pvp.txt");
            Assert.DoesNotContain("FAIL:", output);
            Assert.Contains("m_ConfirmInfoWindow/m_PowerText text \"1,500\"", output);
        }
    }
}
