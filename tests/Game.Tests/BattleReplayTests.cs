using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine.StandIn;
using Xunit;

[Collection("Engine")]
public class BattleReplayTests
{
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    static string Variant(string name, string file) =>
        File.ReadAllText(Path.Combine(Program.Root, "stubs", "GameServer", "data-variants", name, file));

    static List<string> BattlePaths(Program program, int from) =>
        program.Server.Requests.Skip(from).Select(r => r.Path).Where(p => p.StartsWith("battle/")).ToList();

    // the fields of the last request to a path: the signing sends them as base64 of a query string in one field
    static Dictionary<string, string> Sent(Program program, string path) =>
        Encoding.UTF8.GetString(Convert.FromBase64String(program.Server.Requests.Last(r => r.Path == path).Form.Values.First()))
            .Split('&').Select(pair => pair.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1]);

    // B2: the won log (two waves): wave 1 plays with the attack cut-ins (a critical 20 shows as two hits of 10, the
    // enemy's hit of 15 leaves 85 of 100 HP), the skip goes through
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
            Assert.DoesNotContain("No cut-in", output);   // each attack plays its cut-in
            Assert.Contains("m_BattleUIMgr/m_WaveText text \"1/2\"\n", output.Substring(0, skip));   // wave 1 of the area's 2
            Assert.Contains("m_BattleUIMgr/m_WaveText text \"2/2\"\n", output.Substring(skip));
            int firstTree = output.IndexOf("> tree BattleDataFactory/m_EnemyRoot"), secondTree = output.IndexOf("> tree BattleDataFactory/m_PlayerRoot");
            Assert.Contains("m_EnemyPref(Clone)/m_HpGauge slider 0.6666667\n", output.Substring(firstTree, secondTree - firstTree));   // the critical 20: its first half (10 of 30)
            Assert.Contains("m_PlayerPref(Clone)/m_HpGauge slider 0.85\n", output.Substring(0, skip));
            Assert.Contains("m_EnemyPref(Clone)/m_HpGauge slider 0\n", output.Substring(0, skip));
            Assert.Contains("m_PlayerPref(Clone)/m_HpGauge slider 0.7\n", output.Substring(skip));
            Assert.Contains("MenuStageBattleSelect(Clone)", output.Substring(skip));
            Assert.Equal(new[] { "battle/questList", "battle/getHelpUserDataList", "battle/generator", "battle/result", "battle/questList" },
                BattlePaths(program, from));
            Assert.Equal(("1", "0,0,0,0"), (Sent(program, "battle/result")["isWin"], Sent(program, "battle/result")["refuseCounts"]));
        }
    }

    // a double attack: the two fighters' hits land one after the other, each with its own damage from the log
    [Fact]
    public void ADoubleAttackShowsEachFightersHit()
    {
        using (var program = Program.NewPlayer())
        {
            program.Reply("battle/generator.json", "{\"code\":0,\"serverTime\":\"2026-12-14 06:00:00\",\"result\":{\"recoveryPoint\":1,\"maxRecoveryPoint\":3,\"questListType\":1,\"areaID\":1,\"wave\":["
                + "{\"waveNo\":1,\"lotsID\":1,\"bgm\":1,\"background\":1,\"userCardDataList\":[{\"user_card_id\":11,\"mst_card_id\":1,\"hp\":100,\"max_hp\":100},{\"user_card_id\":12,\"mst_card_id\":2,\"hp\":100,\"max_hp\":100},null,null,null],"
                + "\"enemyDataList\":[{\"mst_enemy_id\":1,\"enemy_name\":\"Slime Knight\",\"enemy_image\":1,\"element_id\":1,\"weapon_id\":1,\"hp\":300,\"max_hp\":300},null,null,null,null],\"battleDetail\":["
                + "{\"battleTurn\":1,\"subButtleTurn\":1,\"playerID\":\"1,2\",\"playerTeam\":0,\"actionType\":4,\"actionTypeValue\":0,\"criticalType\":0,\"annihilationType\":0,\"targetID\":\"1\",\"targetTeam\":1,\"userHP1\":100,\"userHP2\":100,\"enemyHP1\":120,\"damage1\":\"100,80\"}]}]}}");
            var lines = File.ReadAllLines(Path.Combine(Program.Root, "host", "battle-replay.txt")).Where(l => !l.StartsWith("#")).TakeWhile(l => l != "until 1/3 10").ToList();
            lines.Add("until 1/2 10");
            for (int i = 0; i < 20; i++) lines.AddRange(new[] { "seconds 0.25", "tree BattleDataFactory/m_EnemyRoot" });
            string output = program.Run("Release", lines.ToArray());
            Assert.DoesNotContain("Exception", output);
            int first = output.IndexOf("m_EnemyPref(Clone)/m_DamageText text \"100\""), second = output.IndexOf("m_EnemyPref(Clone)/m_DamageText text \"80\"");
            Assert.True(first >= 0 && second > first, "hits 100 then 80");
        }
    }

    // B3: the log asks for a heal; an upward swipe and a long press accept it: battle/recovery, whose log (healed,
    // won) replaces the rest of the battle, from the HP of its heal entry (40 healed to 100)
    [Fact]
    public void AnAcceptedHealAsksTheServerAndPlaysItsNewLog()
    {
        using (var program = Program.NewPlayer())
        {
            program.Reply("battle/generator.json", Variant("battle-heal", "battle/generator.json"));
            program.Reply("battle/recovery.json", File.ReadAllText(Path.Combine(program.ServerData, "battle", "recovery.json"))
                .Replace("\"actionType\":2,\"actionTypeValue\":0,\"criticalType\":0,\"annihilationType\":0,\"targetID\":\"1\",\"targetTeam\":1,\"userHP1\":40", "\"actionType\":2,\"actionTypeValue\":0,\"criticalType\":0,\"annihilationType\":0,\"targetID\":\"1\",\"targetTeam\":1,\"userHP1\":100"));
            var script = File.ReadAllLines(Path.Combine(Program.Root, "host", "battle-heal.txt"))
                .SelectMany(l => l.EndsWith("LongPress") ? new[] { l, "frames 3", "tree BattleDataFactory/m_PlayerRoot" } : new[] { l });
            int from = program.Server.Requests.Count;
            string output = program.Run("Release", script.ToArray()).Replace("\r", "");
            Assert.DoesNotContain("FAIL:", output);
            Assert.Contains("BattleCutInHeal/m_TextName text \"Chara A\"", output);
            Assert.Contains("m_PlayerPref(Clone)/m_HpGauge slider 1\n", output.Substring(output.IndexOf("> tree BattleDataFactory/m_PlayerRoot")));
            Assert.Equal(new[] { "battle/questList", "battle/getHelpUserDataList", "battle/generator", "battle/recovery", "battle/result", "battle/questList" },
                BattlePaths(program, from));
            Assert.Equal(("1", "0,0,0,0"), (Sent(program, "battle/result")["isWin"], Sent(program, "battle/result")["refuseCounts"]));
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
            Assert.Equal(("1", "1,0,0,0"), (Sent(program, "battle/result")["isWin"], Sent(program, "battle/result")["refuseCounts"]));   // the refused heal of slot 1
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
            Assert.Equal("0", Sent(program, "battle/result")["isWin"]);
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

    static object Call(object o, string method, params object[] args) => o.GetType().GetMethod(method, Any).Invoke(o, args);

    static void Set(object o, string field, object value) => o.GetType().GetField(field, Any).SetValue(o, value);

    static T Get<T>(object o, string field) => (T)o.GetType().GetField(field, Any).GetValue(o);

    // a replay standing at wave `wave` of the given waves (lotsID of each), at its first log entry
    static BattleManager Replay(int wave, params (int lots, int annihilation)[] waves)
    {
        var manager = (BattleManager)RuntimeHelpers.GetUninitializedObject(typeof(BattleManager));
        var data = new BattleStageData(MiniJSON.Json.Deserialize("{\"recoveryPoint\":1,\"maxRecoveryPoint\":3,\"wave\":[" + string.Join(",", waves.Select((w, i) =>
            "{\"waveNo\":" + (i + 1) + ",\"lotsID\":" + w.lots + ",\"battleDetail\":[{\"battleTurn\":1,\"playerID\":\"1\",\"targetID\":\"1\",\"annihilationType\":" + w.annihilation + "}]}")) + "]}"));
        Set(manager, "m_battleData", data);
        Set(manager, "m_NowWaveNum", wave);
        Set(manager, "m_Battle_log", data.Waves[wave].wave_logs);
        return manager;
    }

    // the replay's state machine: an entry whose annihilation type tells the player's side fell (1) loses, the enemy's (2)
    // wins the wave; an item-only wave (lotsID 3) is won before any entry is read; a won wave goes on to the next wave
    // (its log from the first entry) while waves remain, the last one to the result
    [Theory]
    [InlineData(1, 1, 0, "Lose", null)]
    [InlineData(1, 2, 0, "Win", "GoNextWave")]
    [InlineData(3, 1, 0, "Win", "GoNextWave")]
    [InlineData(1, 2, 1, "Win", "Result")]
    public void TheLogsAnnihilationTypeEndsTheWaveAndAWonWaveLeadsToTheNextOrTheResult(int lots, int annihilation, int wave, string mode, string next)
    {
        Engine.Reset();
        Engine.Build<BattleCutInManager>();
        var manager = Replay(wave, (lots, annihilation), (lots, annihilation));
        Call(manager, "ModeMainLoop");
        Assert.Equal(mode, Get<object>(manager, "m_BattleMode").ToString());
        if (next == null) return;
        Set(manager, "m_NowBattleLogCount", 1);
        Call(manager, "ModeWinEnd");
        Assert.Equal((next, wave + 1), (Get<object>(manager, "m_BattleMode").ToString(), Get<int>(manager, "m_NowWaveNum")));
        if (next == "GoNextWave") Assert.Equal(0, Get<int>(manager, "m_NowBattleLogCount"));
        Engine.Reset();
    }

    // a skip during an action ends the entry with the HP the log gives after it (a slot at 75 the log puts at 0 falls to 0)
    [Fact]
    public void ASkipDuringAnActionEndsTheEntryWithTheLogsHp()
    {
        Engine.Reset();
        var manager = Replay(0, (1, 0));
        var (player, enemy) = (new BattleCharaManager(), new BattleCharaManager());
        var chara = Engine.Build<BattleChara>();
        chara.Init(false, 75, 100, null, null, null, null, null, null);
        player.Init(new List<BattleChara> { chara });
        enemy.Init(new List<BattleChara>());
        Set(manager, "m_BtPlayerManager", player);
        Set(manager, "m_BtEnemyManager", enemy);
        Set(manager, "m_IsSkip", true);
        Set(manager, "m_ModeState", Enum.Parse(typeof(BattleManager).GetField("m_ModeState", Any).FieldType, "Wait"));
        Call(manager, "ModeMainLoop");
        Assert.Equal(0, chara.Hp);
        Engine.Reset();
    }

    sealed class HitRecorder : BattleChara
    {
        public readonly List<long> Hits = new List<long>();
        public override void DirectingDamage(long damage, uint target_state, bool iconShakeFlag, Action endCallback) { Hits.Add(damage); endCallback?.Invoke(); }
    }

    // a multi-hit skill shows each target's damage split over its hits, each hit the integer share (100 over 3 → 33 three
    // times), every hit once its time has come
    [Fact]
    public void ASkillShowsItsDamageSplitOverItsHits()
    {
        var skill = (BattleCutInPlayerSkill)RuntimeHelpers.GetUninitializedObject(typeof(BattleCutInPlayerSkill));
        var (first, second) = (new HitRecorder(), new HitRecorder());
        Set(skill, "m_Targets", new List<BattleChara> { first, null, second });
        Set(skill, "m_DamageList", new[] { new List<long> { 100 }, new List<long> { 0 }, new List<long> { 9 } });
        Set(skill, "m_Target_states", new uint[] { 0, 0, 1 });
        var args = new object[] { 0f, new CutInSkillSetting.sSkillSetting { damageHitTimes = new[] { 0f, 0.2f, 0.4f } }, 0 };
        foreach (float now in new[] { 0f, 0.1f, 0.2f, 0.5f, 0.6f })
        {
            args[0] = now;
            skill.GetType().GetMethod("CheckDamageHit", Any).Invoke(skill, args);
        }
        Assert.Equal(new long[] { 33, 33, 33 }, first.Hits);
        Assert.Equal(new long[] { 3, 3, 3 }, second.Hits);
    }
}
