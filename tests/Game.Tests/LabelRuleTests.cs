/*
 * Pins what the TextKeys2 helpers return for rarities, follow states, colour and medal enums and
 * dates, including values past the ranges they know.
 */
using System;
using System.Linq;
using Xunit;

public class LabelRuleTests
{
    [Fact]
    public void RarityCodesAndLabelsDifferOutsideTheKnownRange()
    {
        // Rarities 1 to 5 give codes and 6 gives an empty string, while the label helper below
        // still returns "B" for 9.
        Assert.Equal(new[] { "n", "s", "r", "sr", "ur", "" }, new[] { 1, 2, 3, 4, 5, 6 }.Select(TextKeys2.GetRarityCode));
        Assert.Equal("B", TextKeys2.GetRarityLabel(9));
    }

    [Fact]
    public void FollowLabelsFallBackDifferently()
    {
        // A state with no label gives an empty key, while the int-based display helper below
        // returns a key for both 0 and 2.
        Assert.Equal(string.Empty, TextKeys2.GetFollowLabelKey(BuildConfig.FollowState.NotFollowAndFollower));
        Assert.Equal("com_display_friend", TextKeys2.GetFollowLabelKey(BuildConfig.FollowState.MutalFollow));
        Assert.Equal("com_display_follow", TextKeys2.GetDisplayFollowLabel(0));
        Assert.Equal("com_display_followers", TextKeys2.GetDisplayFollowLabel(2));
    }

    [Fact]
    public void ColoursTiersAndDatesUseTheirAssetNames()
    {
        // GRAY's asset name is "white", so colour names are not derived from the enum names.
        Assert.Equal("white", TextKeys2.GetColorName((int)BuildConfig.ColorType.GRAY));
        Assert.Equal("goldsp", TextKeys2.GetTierName((int)BuildConfig.MedalRank.GOLDSP));
        Assert.Equal("2024年3月5日", TextKeys2.FormatJapaneseDate(new DateTime(2024, 3, 5)));
    }
}
