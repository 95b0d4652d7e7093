/*
 * Tests the native-plugin wrappers for rating, sharing and social through the NPBinding and
 * NPSettings objects. It checks prompt counts, the text and image of the last share sheet, and the
 * log lines each call writes.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using VoxelBusters.NativePlugins;
using Xunit;

public class PhoneTests : SceneTest
{
    [Fact]
    public void RateNowPromptsOnlyWhenEnabled()
    {
        brasania_NP_Rate rate = Make<brasania_NP_Rate>();
        int shown = NPBinding.Utility.RateMyApp.PromptsShown;

        // With the feature off, RateNow logs the hint and shows no prompt; turning the feature on
        // adds exactly one prompt.
        NPSettings.Utility.RateMyApp.IsEnabled = false;
        rate.RateNow();
        Assert.Equal(shown, NPBinding.Utility.RateMyApp.PromptsShown);
        Assert.Contains("Enable RateMyApp feature in NPSettings.", Log);

        NPSettings.Utility.RateMyApp.IsEnabled = true;
        rate.RateNow();
        Assert.Equal(shown + 1, NPBinding.Utility.RateMyApp.PromptsShown);
    }

    [Fact]
    public void ShareSheetsCarryTheirTextAndAScreenshot()
    {
        brasania_NP_Sharing sharing = Make<brasania_NP_Sharing>();
        // On Android both texts use the android store link; the score text also names Google Play
        // and shows a score of 1.
        Application.platform = RuntimePlatform.Android;

        sharing.ShareApp();
        Assert.Equal("Check out I.C.E Motor Racing:\nhttps://store.example/app-android", NPBinding.Sharing.LastShown.Text);
        Assert.NotNull(NPBinding.Sharing.LastShown.ImageData);

        sharing.ShareScore();
        Assert.Equal("Just scored 1 in I.C.E Motor Racing:\nGoogle Play:\nhttps://store.example/app-android", NPBinding.Sharing.LastShown.Text);
        Assert.NotNull(NPBinding.Sharing.LastShown.ImageData);
        Assert.Equal(2, Regex.Matches(Log, "Done sharing").Count);

        // Switching to IPhonePlayer switches the link to the ios one.
        Application.platform = RuntimePlatform.IPhonePlayer;
        sharing.ShareScore();
        Assert.EndsWith("\nhttps://store.example/app-ios", NPBinding.Sharing.LastShown.Text);
    }

    [Fact]
    public void SocialSignsInAtStartThenReportsAndShows()
    {
        brasania_NP_Social social = Make<brasania_NP_Social>(s => s.m_LB = "best_times");
        // One frame lets Start sign in before anything is reported.
        Loop.Run(Frame);
        Assert.Contains("NP: signed in as local player", Log);

        social.UpdateLb(42);
        social.ShowLB();
        Assert.Contains("NP Score reported True", Log);
        Assert.Contains("NP: leaderboard best_times, best score 42", Log);

        social.UnlockAchievement(3);
        social.ShowGoals();
        Assert.Contains("Reported Achievement True", Log);
        Assert.Contains("NP: achievements [3]", Log);

        // With the leaderboard id emptied, a report is expected to log False.
        social.m_LB = "";
        social.UpdateLb(50);
        Assert.Contains("NP Score reported False", Log);
    }
}
