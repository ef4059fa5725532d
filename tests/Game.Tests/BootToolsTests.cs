/*
 * Tests the boot screen's developer buttons against a player folder seeded with save, backup,
 * downloaded and prefs files, checking which files survive each button and what the output shows.
 * Plant builds the folder; each test then drives Boot through program.Run scripts. Successive runs
 * in one test share that folder, so a later run sees what an earlier one deleted.
 */
using System.IO;
using System.Linq;
using Xunit;

public class BootToolsTests
{
    /// <summary>
    /// These are the top-level save files. The user-data button must remove every one of them,
    /// while the copy under backup/ is expected to survive.
    /// </summary>
    static readonly string[] SaveFiles = { "senbura.sav", "senbura_usr.sav", "senbura_token.sav", "senbura_data_connect.sav", "senbura_srv.sav" };

    // the player's folder as an earlier run left it: the save files, a backup, downloaded files and the prefs
    static string Plant(Program program)
    {
        string dir = Path.Combine(program.PlayerData, "persistent");
        Directory.CreateDirectory(Path.Combine(dir, "backup"));
        Directory.CreateDirectory(Path.Combine(dir, "download", "master"));
        // Every planted file holds "{}", so the tests check only whether a file exists, never what
        // it contains.
        foreach (string file in SaveFiles.Append("backup/senbura_backup_usr.sav").Append("download/master/a.json"))
            File.WriteAllText(Path.Combine(dir, file), "{}");
        // Both download flags start at "i1". The delete buttons are expected either to drop them
        // or to reset one to "i0".
        File.WriteAllText(Path.Combine(dir, "playerprefs.json"), "{\"ShortDownloading\":\"i1\",\"ResourcesDownloading\":\"i1\"}");
        return dir;
    }

    [Fact]
    public void ADevelopBootStaysOnItsButtonsDeletesTheUserDataAndGoesOnToTheTitle()
    {
        using (var program = new Program())
        {
            string dir = Plant(program);
            string output = program.Run("Develop", "seconds 10", "call Boot Boot OnUserDataDelete");
            // Ten seconds in, the log still reports the Boot scene, which shows a Develop boot
            // waits on its buttons instead of moving on by itself.
            Assert.Contains("t=10.03s scene Boot", output);
            Assert.All(SaveFiles, f => Assert.False(File.Exists(Path.Combine(dir, f)), f));
            Assert.True(File.Exists(Path.Combine(dir, "backup", "senbura_backup_usr.sav")));
            Assert.DoesNotContain("Downloading", File.ReadAllText(Path.Combine(dir, "playerprefs.json")));

            // This second run works on the same folder, whose save files are now gone, and waits
            // up to 60 seconds for the version text on the title.
            output = program.Run("Develop", "seconds 1", "call Boot Boot OnTitle", "until Ver. 60");
            Assert.Contains("shown at TitleMenu/m_AppVersionLbl", output);
        }
    }

    [Fact]
    public void TheBackupAndTheDownloadedResourcesAreDeletedEachByItsOwnButton()
    {
        using (var program = new Program())
        {
            string dir = Plant(program);
            program.Run("Develop", "seconds 1", "call Boot Boot OnBackUpDataDelete");
            Assert.False(File.Exists(Path.Combine(dir, "backup", "senbura_backup_usr.sav")));
            Assert.True(Directory.Exists(Path.Combine(dir, "download")));
            Assert.True(File.Exists(Path.Combine(dir, "senbura_usr.sav")));

            // The until step waits at most one second for the popup text; the output then names
            // the object it was shown at.
            string output = program.Run("Develop", "seconds 1", "call Boot Boot OnUserResourceDelete", "until DLファイルを削除しました 1");
            Assert.Contains("shown at Managers/PopupManager", output);
            Assert.False(Directory.Exists(Path.Combine(dir, "download")));
            Assert.Contains("\"ShortDownloading\":\"i0\"", File.ReadAllText(Path.Combine(dir, "playerprefs.json")));

            output = program.Run("Develop", "seconds 1", "call Boot Boot OnUserResourceDelete", "until DLファイルを削除しました 1");
            Assert.Contains("FAIL: \"DLファイルを削除しました\" not shown", output);   // nothing left to delete: no popup
        }
    }

    // the debug menu's scenario checker lists the downloaded scenarios and plays the one chosen
    [Fact]
    public void TheScenarioCheckerPlaysADownloadedScenario()
    {
        using (var program = new Program())
        {
            string dir = Path.Combine(Plant(program), "download", "scenario");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "check_01.txt"), "「確認用の台詞」\n[end]\n");
            string output = program.Run("Develop", "seconds 1", "call DebugMenu DebugMenu OnClickMenuItem 1", "frames 5",
                "press DebugMenu/Debug_AdvCheck(Clone)/m_Button", "until 確認用の台詞 10");
            Assert.Contains("m_ComText/m_Text: \"確認用の台詞\"", output);
        }
    }

    [Fact]
    public void TheJumpButtonsLeaveBootForTheHomeAndTheBattleScenes()
    {
        using (var program = new Program())
        {
            // Each jump gets its own run from a fresh boot, and the scene name in the log tells
            // where the button led.
            Assert.Contains("scene MainMenu", program.Run("Develop", "seconds 1", "call Boot Boot OnMoveArmySelect", "seconds 3"));
            Assert.Contains("scene MenuBattle", program.Run("Develop", "seconds 1", "call Boot Boot OnMoveBattle", "seconds 1"));
        }
    }

    // the test battle plays its built-in quest (quest_start) on the player's downloaded data to its end
    [Fact]
    public void TheTestBattlePlaysItsBuiltInQuest()
    {
        using (var program = Program.NewPlayer())
        {
            // This run uses the Staging build on NewPlayer's data. Reaching MainMenu within the
            // twenty seconds marks the battle as having ended.
            string output = program.Run("Staging", "seconds 2", "call Boot Boot OnMoveBattle", "seconds 20");
            Assert.DoesNotContain("Exception", output);
            Assert.Contains("scene MainMenu", output);
        }
    }
}
