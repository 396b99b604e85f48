/*
 * Boots the game, presses ad buttons by name and matches the printed ad lines: one test expects
 * each button to show, load or remove its ad, and the other saves ADSUNLOCK as 1 before booting
 * and expects only the rewarded video to show.
 */
using UnityEngine;
using Xunit;

public class AdsTests : GameTest
{
    [Fact]
    public void AdsOnCallShowWhatIsReadyAndLoadTheNext()
    {
        string printed = Run();
        printed = Type("press ShowInterstitial");
        // Carriage returns are stripped so that the two-line expectation, joined by a bare
        // newline, matches on any platform.
        Assert.Contains("ad: interstitial shown\nad: interstitial loaded", printed.Replace("\r", ""));
        printed = Type("press ShowRewardBasedVideo");
        Assert.Contains("ad: rewarded video shown\nHandleRewardBasedVideoRewarded event received for 1 Reward", printed.Replace("\r", ""));
        Assert.Contains("HandleRewardBasedVideoLoaded event received", printed);
        Assert.Contains("ad: Unity ad shown", Type("press Winner"));
        Assert.Contains("ad: interstitial shown", Type("press pause"));
        // Losser is expected to show nothing and only load the next interstitial.
        printed = Type("press Losser");
        Assert.DoesNotContain("shown", printed);
        Assert.Contains("ad: interstitial loaded", printed);
        Assert.Contains("ad: banner Banner at Top removed", Type("press RemoveAllBanner"));
        Assert.Contains("ad: banner MediumRectangle at BottomRight shown", Type("press RequestMediumBanner"));
        Assert.Contains("ad: banner Banner at Top shown", Type("press RequestSmallBanner"));
    }

    [Fact]
    public void WithAdsUnlockedOnlyTheRewardedVideoShows()
    {
        PlayerPrefs.SetInt("ADSUNLOCK", 1);
        // The route crosses the menu, pause, replay, a cleared level and a crash, so any other ad
        // path would print.
        string printed = Run("press ShowInterstitial", "press Winner", "press pause", "press Losser", "press RequestMediumBanner", "press ShowRewardBasedVideo",
            "wait 1", "press lvl_selection_Button 3", "press OnClick_Button Pause", "press OnClick_Button resume", "press OnClick_Button reply", "wait 3",
            "touch Clear", "wait 2.5", "press OnClick_Button Next", "wait 3", "hit Demage", "wait 1", "press OnClick_Button menu");
        Assert.DoesNotContain("error", printed);
        Assert.DoesNotContain("interstitial", printed);
        Assert.DoesNotContain("banner", printed);
        Assert.DoesNotContain("Unity ad", printed);
        Assert.Contains("ad: rewarded video shown", printed);
    }
}
