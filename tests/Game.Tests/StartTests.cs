/*
 * Starts the program with no player and runs it to the title in the Release and InReview
 * configurations. The tests check the version label, whether common/checkInReview is sent, and the
 * alert shown when the review reply can't be read.
 */
using System.Linq;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartupBootAndSplashLeadToTheTitle()
    {
        using (var program = new Program())
        {
            // A Release run must reach the title without ever asking the review endpoint.
            string output = program.Run("Release", "until Ver. 60");
            Assert.Contains("shown at TitleMenu/m_AppVersionLbl: \"Ver.1.2.1\"", output);
            Assert.DoesNotContain(program.Server.Requests, r => r.Path == "common/checkInReview");
        }
    }

    [Fact]
    public void AReviewBuildAsksTheServerWhichEnvironmentToUse()
    {
        using (var program = new Program())
        {
            string output = program.Run("InReview", "until Ver. 60");
            Assert.Contains("shown at TitleMenu", output);
            Assert.Single(program.Server.Requests, r => r.Path == "common/checkInReview");
        }
    }

    [Fact]
    public void AnUnreadableReviewReplyShowsTheConnectionAlert()
    {
        using (var program = new Program())
        {
            // The reply stops partway through the JSON, so it can't be parsed; after ten frames
            // the tree must show the connection alert.
            program.Reply("common/checkInReview.json", "{\"code\":0,\"result\":{\"in_review_status\":");
            string output = program.Run("InReview", "frames 10", "tree");
            Assert.Contains("PopupCommonConfirmMessage(Clone)/m_MessageLbl1 text \"通信に失敗しました\\nタイトルに戻ります。\"", output);
        }
    }
}
