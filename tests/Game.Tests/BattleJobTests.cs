using System.IO;
using System.Linq;
using Xunit;

public class BattleJobTests
{
    // B1: home → Battle → main battle → stage list (battle/questList) → the area detail popup (its mission and
    // enemy) → area 1 → support select (battle/getHelpUserDataList) → troop select with the chosen support →
    // battle/generator → the Battle scene
    [Fact]
    public void AStageGoesFromTheListThroughSupportAndTroopToTheBattleScene()
    {
        using (var program = new Program())
        {
            Assert.DoesNotContain("FAIL:", program.RunScript("Release", "new-player.txt"));
            int before = program.Server.Requests.Count;
            string output = program.RunScript("Release", "battle-select.txt");
            Assert.DoesNotContain("FAIL:", output);
            Assert.Contains("m_TitleNum: \"Quest 1\"", output);
            Assert.Contains("m_MissionText0: \"Win the battle\"", output);
            Assert.Contains("m_SupportNameText: \"Helper Hana\"", output);
            Assert.Contains("scene Battle", output);
            var paths = program.Server.Requests.Skip(before).Select(r => r.Path).Where(p => p.StartsWith("battle/")).ToList();
            Assert.Equal(new[] { "battle/questList", "battle/getHelpUserDataList", "battle/generator" }, paths);
        }
    }

    // P5: once the battle has started, its menu opens the battle menu popup
    [Fact]
    public void TheBattleMenuOpensOnceTheBattleHasStarted()
    {
        using (var program = Program.NewPlayer())
        {
            string output = program.Run("Release", File.ReadAllLines(Path.Combine(Program.Root, "host", "battle-select.txt"))
                .Concat(new[] { "call m_BattleMenu BattleMenu OnMenu", "seconds 1", "tree" }).ToArray());
            Assert.DoesNotContain("FAIL:", output);
            Assert.Contains("PopupBattleMenu(Clone) [PopupBattleMenu", output.Split("> tree").Last());
        }
    }
}
