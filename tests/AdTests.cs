/*
 * Tests the Chartboost wrapper component through the SceneTest frame loop. Each test builds the
 * wrapper with Make, then runs frames with Loop.Run so its start-up caching happens. It then calls
 * the wrapper's show methods and checks three things: the SDK's ready flags, the log written to
 * the captured console, and PlayerData.CURRENCY. SceneTest's constructor uses up any ads left
 * cached and clears isEditor and isMobilePlatform, so each test begins with nothing ready.
 */
using System.Text.RegularExpressions;
using ChartboostSDK;
using UnityEngine;
using Xunit;

public class AdTests : SceneTest
{
    [Fact]
    public void StartCachesEveryAdAndMobileAloneSeesThemReady()
    {
        brasania_Chartboost ads = Make<brasania_Chartboost>();
        // One frame lets Start run, and after it all four ad kinds are expected to be cached at
        // the default location.
        Loop.Run(Frame);
        Assert.True(Chartboost.hasInterstitial(CBLocation.Default) && Chartboost.hasInPlay(CBLocation.Default)
            && Chartboost.hasMoreApps(CBLocation.Default) && Chartboost.hasRewardedVideo(CBLocation.Default));

        // Off mobile, the wrapper's own flag stays false even 1.5 seconds in; once
        // isMobilePlatform is set, another 1.1 seconds is expected to turn it true.
        Loop.Run(1.5f);
        Assert.False(ads.hasRewardedVideo);
        Application.isMobilePlatform = true;
        Loop.Run(1.1f);
        Assert.True(ads.hasRewardedVideo);
    }

    [Fact]
    public void RewardedVideoAddsAHundredInTheEditorAndFromTheSdk()
    {
        brasania_Chartboost ads = Make<brasania_Chartboost>();
        Loop.Run(Frame);

        // In the editor the reward of 100 is granted at once and the SDK's rewarded video stays
        // cached. Outside the editor, the SDK callback logs reward 10 but still adds 100, for a
        // total of 200.
        Application.isEditor = true;
        ads.ShowRewardedVideo();
        Assert.Equal(100, PlayerData.CURRENCY);
        Assert.True(Chartboost.hasRewardedVideo(CBLocation.Default));

        Application.isEditor = false;
        ads.ShowRewardedVideo();
        Assert.Contains("didCompleteRewardedVideo: reward 10 at", Log);
        Assert.Equal(200, PlayerData.CURRENCY);
    }

    [Fact]
    public void InterstitialAndMoreAppsShowOnceCachedAndFailBefore()
    {
        brasania_Chartboost ads = Make<brasania_Chartboost>();
        // Called before any frame, so nothing is cached yet and both calls are expected to fail
        // with NoAdFound and display nothing.
        ads.ShowInterstitial();
        ads.MoreApps();
        Assert.Contains("didFailToLoadInterstitial: NoAdFound", Log);
        Assert.Contains("didFailToLoadMoreApps: NoAdFound", Log);
        Assert.DoesNotContain("didDisplay", Log);

        Loop.Run(Frame);
        ads.ShowInterstitial();
        ads.MoreApps();
        // A single match means each ad displays once, even though the earlier calls failed.
        Assert.Single(Regex.Matches(Log, "didDisplayInterstitial: Default"));
        Assert.Contains("shouldDisplayMoreApps at location: Default: True", Log);
        Assert.Single(Regex.Matches(Log, "didDisplayMoreApps: Default"));
    }

    [Fact]
    public void DisabledAdsHearNothing()
    {
        brasania_Chartboost ads = Make<brasania_Chartboost>();
        Loop.Run(Frame);
        // With the component disabled, the SDK callback is expected not to reach it, so currency
        // stays 0.
        ads.enabled = false;

        ads.ShowRewardedVideo();

        Assert.Equal(0, PlayerData.CURRENCY);
        Assert.DoesNotContain("didCompleteRewardedVideo", Log);
    }
}
