using Xunit;

public class WebLinkTests
{
    // a new player at the Title taps Start: the terms of service show in the built-in web view, whose page then
    // sends the link messages
    static string FromTheTermsPage(params string[] messages)
    {
        using (var program = new Program())
        {
            // A new player starting from the title gets the terms page in the web view, where the
            // messages are then sent.
            var commands = new System.Collections.Generic.List<string> { "until Ver. 60", "seconds 3", "call TitleMenu TitleMenu OnClickGameStart", "frames 10" };
            foreach (string m in messages) commands.Add("web " + m);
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
        // Only the output after the final wait is checked, so the scene is the one the link led
        // to.
        Assert.Contains("scene MainMenu", output.Substring(output.LastIndexOf("> seconds 5")));
        Assert.Contains("Managers/UnitySceneManager/m_Root/" + menu, output);
        Assert.DoesNotContain("WebviewBuiltIn(Clone)", output.Substring(output.LastIndexOf("> tree")));   // the web view is closed
    }

    [Fact]
    public void AnUnknownCommandChangesNothingAndOpenUrlOpensThePageOutside()
    {
        // The unknown command goes first. The scene stays Title, and the terms page and its web
        // view stay open.
        string output = FromTheTermsPage("no_such_command/1", "open_URL/https://example.org/help");
        Assert.Contains("opened https://example.org/help", output);
        Assert.Contains("scene Title", output.Substring(output.LastIndexOf("> seconds 5")));
        string tree = output.Substring(output.LastIndexOf("> tree"));
        Assert.Contains("WebviewBuiltIn(Clone) [UtilWebViewBuiltIn]", tree);
        Assert.Contains("PopupTermsOfService(Clone)", tree);
    }
}
