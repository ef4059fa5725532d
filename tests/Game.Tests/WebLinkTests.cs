/*
 * Checks how the program handles link messages sent from its built-in web view. FromTheTermsPage
 * starts a fresh program, taps Start on the Title and replays each message as a web command. It
 * then waits, dumps the object tree and returns the whole output for the tests to search. The link
 * tests expect the target screen with the web view gone, and an unknown command leaves the Title
 * and its terms popup in place. The question-link test checks that the login's two tokens appear
 * in the opened URL only for the game's own support site.
 */
using Xunit;

public class WebLinkTests
{
    // a new player at the Title taps Start: the terms of service show in the built-in web view, whose page then
    // sends the link messages
    static string FromTheTermsPage(params string[] messages)
    {
        using (var program = new Program())
        {
            var commands = new System.Collections.Generic.List<string> { "until Ver. 60", "seconds 3", "call TitleMenu TitleMenu OnClickGameStart", "frames 10" };
            foreach (string m in messages) commands.Add("web " + m);
            // The five-second wait lets any scene change finish before tree lists the live objects
            // the tests look for.
            commands.AddRange(new[] { "seconds 5", "tree" });
            return program.Run("Release", commands.ToArray());
        }
    }

    [Theory]
    [InlineData("load_scene/2/load_menu/6", "PresentBox(Clone) [PresentBoxMenu]")]      // AppState.MainMenu, SceneId.PresentBox
    [InlineData("menu_gacha/3", "GachaMenu(Clone) [GachaMenu]")]
    [InlineData("/menu_pvpbattleselect", "MenuPvPBattleSelect(Clone) [MenuPvPBattleSelect]")]
    [InlineData("story", "StoryMenuSelect(Clone) [StoryMenuSelect]")]
    public void ALinkCommandLeavesThePageForItsScreen(string message, string menu)
    {
        string output = FromTheTermsPage(message);
        Assert.Contains("web view at https://cdn.game.example/webview/tos/agreement.html sent " + message, output);
        // Searching only after the last "> seconds 5" checks the scene after the link, not the
        // Title shown earlier.
        Assert.Contains("scene MainMenu", output.Substring(output.LastIndexOf("> seconds 5")));
        Assert.Contains("Managers/UnitySceneManager/m_Root/" + menu, output);
        Assert.DoesNotContain("WebviewBuiltIn(Clone)", output.Substring(output.LastIndexOf("> tree")));   // the web view is closed
    }

    [Fact]
    public void AnUnknownCommandChangesNothingAndOpenUrlOpensThePageOutside()
    {
        string output = FromTheTermsPage("no_such_command/1", "open_URL/https://example.org/help");
        Assert.Contains("opened https://example.org/help", output);
        Assert.Contains("scene Title", output.Substring(output.LastIndexOf("> seconds 5")));
        string tree = output.Substring(output.LastIndexOf("> tree"));
        Assert.Contains("WebviewBuiltIn(Clone) [UtilWebViewBuiltIn]", tree);
        Assert.Contains("PopupTermsOfService(Clone)", tree);
    }

    // the help page's question link opens the game's own site with the saved tokens; a link to another site is not
    // opened, so the tokens go nowhere else
    [Theory]
    [InlineData("https://support.game.example/ask", true)]
    [InlineData("https://example.org/ask", false)]
    public void AQuestionLinkTakesTheTokensOnlyToTheGamesOwnSite(string url, bool opens)
    {
        using (var program = Program.NewPlayer())
        {
            string login = System.IO.File.ReadAllText(System.IO.Path.Combine(program.ServerData, "common", "userLogin.json"));
            // Inserting the fields before the existing "result" key adds both tokens to the login
            // reply and keeps the rest of the JSON as served.
            program.Reply("common/userLogin.json", login.Replace("\"result\":", "\"appIdToken\":\"idt-1\",\"appAccessToken\":\"acc-1\",\"result\":"));
            string output = program.Run("Release", "until ID: 60", "seconds 3", "call TitleMenu TitleMenu OnClickGameStart", "until お知らせ 15",
                "call PopupNews(Clone) PopupNews Close", "seconds 2", "call MainMenu(Clone) MainMenu OnClickInfoButton 1", "seconds 2",
                "press PopupOptionMain(Clone)/MenuButtonContents10", "seconds 2", "web open_URL_Question/" + url, "frames 5");
            Assert.Contains("cdn.game-help.example/webview/help/ sent open_URL_Question/" + url, output);
            // The "?" after the URL matches only a page opened with a query string, which is where
            // the tokens are carried.
            Assert.Equal(opens, output.Contains("opened " + url + "?"));
            Assert.Equal(opens, output.Contains("id_token=idt-1") && output.Contains("access_token=acc-1"));
        }
    }
}
