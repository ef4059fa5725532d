using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

public class BattleReplayTests
{
    static string Variant(string name, string file) =>
        File.ReadAllText(Path.Combine(Program.Root, "stubs", "GameServer", "data-variants", name, file));

    static List<string> BattlePaths(Program program, int from) =>
        program.Server.Requests.Skip(from).Select(r => r.Path).Where(p => p.StartsWith("battle/")).ToList();

    // B2: the won log (two waves): wave 1 plays (the enemy's hit of 15 leaves 85 of 100 HP), the skip goes through
    // wave 2 in one frame with the HP the log gives (70), then battle/result and back to the stage list
    [Fact]
    public void AWonLogIsReplayedWaveByWaveSkippedAndReturnsThroughTheResult()
    {
        using (var program = Program.NewPlayer())
        {
            int from = program.Server.Requests.Count;
            string output = program.RunScript("Release", "battle-replay.txt").Replace("\r", "");
            Assert.DoesNotContain("FAIL:", output);
            int skip = output.IndexOf("> call BattleManager BattleManager Skip");
            Assert.Contains("m_PlayerPref(Clone)/m_HpGauge slider 0.85\n", output.Substring(0, skip));
            Assert.Contains("m_EnemyPref(Clone)/m_HpGauge slider 0\n", output.Substring(0, skip));
            Assert.Contains("m_PlayerPref(Clone)/m_HpGauge slider 0.7\n", output.Substring(skip));
            Assert.Contains("MenuStageBattleSelect(Clone)", output.Substring(skip));
            Assert.Equal(new[] { "battle/questList", "battle/getHelpUserDataList", "battle/generator", "battle/result", "battle/questList" },
                BattlePaths(program, from));
        }
    }

    // B3: the log asks for a heal; an upward swipe and a long press accept it: battle/recovery, whose log (healed,
    // won) replaces the rest of the battle
    [Fact]
    public void AnAcceptedHealAsksTheServerAndPlaysItsNewLog()
    {
        using (var program = Program.NewPlayer())
        {
            program.Reply("battle/generator.json", Variant("battle-heal", "battle/generator.json"));
            int from = program.Server.Requests.Count;
            string output = program.RunScript("Release", "battle-heal.txt");
            Assert.DoesNotContain("FAIL:", output);
            Assert.Contains("BattleCutInHeal/m_TextName text \"Chara A\"", output);
            Assert.Equal(new[] { "battle/questList", "battle/getHelpUserDataList", "battle/generator", "battle/recovery", "battle/result", "battle/questList" },
                BattlePaths(program, from));
        }
    }

    // B4: the heal refused with a sideways swipe (no battle/recovery), the log goes on to the loss; the continue popup
    // shows the stone balance, the continue passes the stone check → battle/battleContinue → its log wins
    [Fact]
    public void ARefusedHealLosesAndTheContinueWithStonesPlaysOn()
    {
        using (var program = Program.NewPlayer())
        {
            program.Reply("battle/generator.json", Variant("battle-heal", "battle/generator.json"));
            program.Reply("battle/battleContinue.json", Variant("battle-heal", "battle/battleContinue.json"));
            int from = program.Server.Requests.Count;
            string output = program.RunScript("Release", "battle-continue.txt");
            Assert.DoesNotContain("FAIL:", output);
            Assert.Contains("所持戦刻石：50個 → <color=#ff3c3c>49個</color>", output);
            Assert.Equal(new[] { "battle/questList", "battle/getHelpUserDataList", "battle/generator", "battle/battleContinue", "battle/result", "battle/questList" },
                BattlePaths(program, from));
        }
    }

    // the continue's stone check: with no stones the continue goes to the shortage prompt and the shop, never to
    // battle/battleContinue; declining then sends the lost result
    [Fact]
    public void WithoutStonesTheLostBattleIsNotContinued()
    {
        using (var program = Program.NewPlayer())
        {
            program.Reply("battle/generator.json", Variant("battle-lost", "battle/generator.json"));
            program.Reply("battle/battleContinue.json", Variant("battle-lost", "battle/battleContinue.json"));
            program.Reply("main/alwaysProcess.json", Variant("no-stones", "main/alwaysProcess.json"));
            var lines = File.ReadAllLines(Path.Combine(Program.Root, "host", "battle-continue.txt")).TakeWhile(l => l != "until 1/3 10").ToList();
            lines.AddRange(new[] {
                "until 所持戦刻石 60", "call PopupBattleContinue(Clone) PopupBattleContinue OnYes",
                "until 戦刻石が不足しています 5", "press PopupMultiSelect(Clone)/m_ButtonGridTrans/m_YesButton",
                "until 所持戦刻石：0個 10", "call PopupBattleContinue(Clone) PopupBattleContinue OnNo", "until Quest 1 60" });
            int from = program.Server.Requests.Count;
            string output = program.Run("Release", lines.ToArray());
            Assert.DoesNotContain("FAIL:", output);
            Assert.Equal(new[] { "battle/questList", "battle/getHelpUserDataList", "battle/generator", "battle/result", "battle/questList" },
                BattlePaths(program, from));
        }
    }

    // HP from the log: each entry carries the HP of every slot after it (missing slots read 0), the hits per
    // target slot as a comma list (a slot without one reads a single 0), 1-based actor ids read 0-based, and the
    // 1-based target ids as logged
    [Fact]
    public void ALogEntryCarriesEverySlotsHpAndItsHits()
    {
        var entry = new BattleActionData(MiniJSON.Json.Deserialize(
            "{\"battleTurn\":2,\"playerID\":\"1,3\",\"playerTeam\":0,\"actionType\":4,\"criticalType\":1,\"annihilationType\":2," +
            "\"targetID\":\"2\",\"targetTeam\":1,\"damage2\":\"25,x,30\",\"userHP1\":85,\"userHP3\":40,\"enemyHP2\":0,\"targetState2\":1}"));
        Assert.Equal(new uint[] { 85, 0, 40, 0, 0 }, entry.UserHps);
        Assert.Equal(new uint[] { 0, 0, 0, 0, 0 }, entry.EnemyHps);
        Assert.Equal(new long[] { 25, 30 }, entry.DamageLists[1]);
        Assert.Equal(new long[] { 0 }, entry.DamageLists[0]);
        Assert.Equal(new[] { 0, 2 }, entry.PlayerIds);
        Assert.Equal(0, entry.FirstPlayerId);
        Assert.Equal(new uint[] { 2 }, entry.TargetIds);
        Assert.Equal(new uint[] { 0, 1, 0, 0, 0 }, entry.TargetStates);
        Assert.Equal(2u, entry.AnnihilationType);
    }
}
