/*
 * Checks the loading screen and the main menu by booting the game and pressing menu buttons by
 * name: the one-second hand-over from Loading to MainMenu and its ad setup, how saved values
 * restore coins, owned items and unlocked levels, how the buttons switch panels and dress the car
 * model, and how purchases take saved coins or fall back to a watch-video panel.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void LoadingScreenSetsUpAdsThenOpensTheMainMenuAfterOneSecond()
    {
        // 0.98 stays just short of the one-second hand-over, and 0.02 more crosses it.
        string printed = Run("wait 0.98");
        Assert.Equal("Loading", SceneManager.GetActiveScene().name);
        // The loading screen is expected to set the static easy flag and print each ad setup line
        // before the hand-over.
        Assert.True(GoogleMobileAdsDemoScript.easy);
        foreach (string line in new[] { "ad: AdMob initialised", "ad: banner Banner at Top shown", "ad: interstitial loaded", "ad: Unity Ads initialised", "HandleRewardBasedVideoLoaded event received" })
            Assert.Contains(line, printed);
        Type("wait 0.02");
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void WithAdsUnlockedOnlyTheRewardedVideoIsSetUp()
    {
        // With ads unlocked and no network, nothing starting with "ad: " may print, the static
        // instance stays at the null the base class gave it, and only the rewarded video tries to
        // load and fails.
        PlayerPrefs.SetInt("ADSUNLOCK", 1);
        Application.internetReachability = NetworkReachability.NotReachable;
        string printed = Run("wait 1");
        Assert.DoesNotContain("ad: ", printed);
        Assert.Null(GoogleMobileAdsDemoScript.instance);
        Assert.Contains("HandleRewardBasedVideoFailedToLoad event received with message: no network", printed);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void MainMenuRestoresCoinsOwnedItemsAndClearedLevels()
    {
        // The keys are spelled as the game reads them: BluLockPAint marks the blue paint as owned,
        // and unlock18 opens level 19, one below the level number, while level 2 stays locked even
        // though unlock0 is set.
        foreach (string key in new[] { "BluLockPAint", "Rim2", "spoiler3", "unlock0", "unlock18" })
            PlayerPrefs.SetInt(key, 1);
        PlayerPrefs.SetInt("CoinsAded", 2500);
        Run("wait 1");
        Assert.Equal("2500", Find<MainMenuController>().AllCoin.text);
        foreach (string owned in new[] { "BluePaint", "Rim2", "Spoiler3" })
        {
            Assert.True(Find(owned + "Owned").activeSelf);
            Assert.False(Find(owned + "Buy").activeSelf);
        }
        // Items not saved keep their buy button.
        Assert.False(Find("YellowPaintOwned").activeSelf);
        Assert.True(Find("YellowPaintBuy").activeSelf);
        Assert.False(Find("Level1Lock").activeSelf);
        Assert.False(Find("Level19Lock").activeSelf);
        Assert.True(Find("Level2Lock").activeSelf);
    }

    [Fact]
    public void MenuButtonsSwitchPanelsAskBeforeQuittingAndOpenLinks()
    {
        Run("wait 1", "press On_ClickButton Play");
        var m = Find<MainMenuController>();
        // Play hides the main menu and shows vehicle selection with the car model; each later
        // press is matched to the panel it should open or close.
        Assert.True(m.VeichleSelection.activeSelf && m.CarModel.activeSelf && m.Playbutton2.activeSelf);
        Assert.False(m.mainMenu.activeSelf || m.playButton1.activeSelf);
        Type("press On_ClickButton LevelSelection");
        Assert.True(m.LevelSelection.activeSelf);
        Assert.False(m.VeichleSelection.activeSelf || m.CarModel.activeSelf);
        Type("press On_ClickButton next");
        Assert.True(m.LevelsMenu[1].activeSelf && !m.LevelsMenu[0].activeSelf);
        Type("press On_ClickButton backk");
        Assert.True(m.LevelsMenu[0].activeSelf && !m.LevelsMenu[1].activeSelf);
        Type("press On_ClickButton back2");
        Assert.True(m.VeichleSelection.activeSelf && m.CarModel.activeSelf && !m.LevelSelection.activeSelf);
        Type("press On_ClickButton back");
        Assert.True(m.mainMenu.activeSelf && m.playButton1.activeSelf && !m.VeichleSelection.activeSelf);
        // Each tuple is an opening button, its panel and a closing button; settings is opened
        // twice to check both ways out.
        foreach (var (open, panel, close) in new[] { ("About", m.AboutUS_Panel, "ok"), ("setting", m.SettingPanel, "settingOk"), ("setting", m.SettingPanel, "settingBack"), ("quit", m.QuitPanel, "no") })
        {
            Type("press On_ClickButton " + open);
            Assert.True(panel.activeSelf);
            Type("press On_ClickButton " + close);
            Assert.False(panel.activeSelf);
        }
        // quit is pressed again before yes, so the final quit goes through the confirmation panel.
        string printed = Type("press On_ClickButton rate", "press On_ClickButton more", "press On_ClickButton Bottle", "press On_ClickButton quit", "press On_ClickButton yes");
        Assert.Contains("open url: https://play.google.com/store/apps/details?id=com.example.parking.game", printed);
        Assert.Contains("open url: https://play.google.com/store/apps/developer?id=Example+Studio", printed);
        Assert.Contains("open url: https://play.google.com/store/apps/details?id=com.example.bottle.shooter", printed);
        Assert.Contains("application: quit", printed);
    }

    [Fact]
    public void CustomisingSwitchesSubPanelsAndDressesTheCar()
    {
        Run("wait 1", "press On_ClickButton Play", "press On_ClickButton spiler");
        var m = Find<MainMenuController>();
        Assert.True(m.spoiler.activeSelf && !m.paintPanel.activeSelf);
        Type("press On_ClickButton rim");
        Assert.True(m.RimPanel.activeSelf && !m.spoiler.activeSelf);
        Type("press On_ClickButton paint");
        // The paint panel appears only after a delay: hidden at once, shown after 0.3 seconds.
        Assert.False(m.paintPanel.activeSelf || m.RimPanel.activeSelf);
        Type("wait 0.3");
        Assert.True(m.paintPanel.activeSelf);
        foreach (var (button, colour) in new[] { ("BluePaint", m.blue), ("Orange", m.orange), ("Yellow", m.yellow), ("Green", m.green) })
        {
            Type("press On_ClickButton " + button);
            Assert.Equal(colour, m.Car_Color.color);
        }
        // Only the last colour chosen keeps its static flag, Green here.
        Assert.True(MainMenuController.GreenPaint && !MainMenuController.Blue_Paint && !MainMenuController.OrangePaint && !MainMenuController.YellowPaint);
        // Worked: pass i pairs spoiler colour i with Spoilercolors[i - 1] and rim i with a texture
        // named rim followed by i; after rim4 only the static wheel3 flag is expected to be set.
        for (int i = 1; i <= 4; i++)
        {
            Type("press On_ClickButton color" + i, "press On_ClickButton rim" + i);
            Assert.Equal(m.Spoilercolors[i - 1], m.Car_Spoiler.color);
            Assert.All(m.Rims, r => Assert.Equal("rim" + i, r.material.mainTexture.name));
        }
        Assert.True(MainMenuController.wheel3 && !MainMenuController.wheel1 && !MainMenuController.wheel2);
    }

    [Fact]
    public void ShopSpendsSavedCoinsOrOffersAVideoAndCancilUndoesThat()
    {
        // Worked: 1600 saved coins buy Rim3 at 1500, leaving 100, which the coin label shows;
        // spoiler1 at 500 is then out of reach, so the watch-video panel opens instead and nothing
        // is saved.
        PlayerPrefs.SetInt("CoinsAded", 1600);
        Run("wait 1", "press On_ClickButton Play", "press OnClick_Purchasing_Button Rim3");
        var m = Find<MainMenuController>();
        Assert.Equal(100, PlayerPrefs.GetInt("CoinsAded"));
        Assert.Equal("100", m.AllCoin.text);
        Assert.Equal(1, PlayerPrefs.GetInt("Rim3"));
        Assert.True(Find("Rim3Owned").activeSelf && !Find("Rim3Buy").activeSelf);
        Type("press OnClick_Purchasing_Button spoiler1");
        Assert.True(m.WatchVideoPanel.activeSelf && !m.CarModel.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("spoiler1"));
        // cancil closes the video panel and brings the car model back.
        Type("press OnClick_Purchasing_Button cancil");
        Assert.True(m.CarModel.activeSelf && !m.WatchVideoPanel.activeSelf);
    }

    [Theory]
    [InlineData("BluPaintButton", 1000, "BluLockPAint", "BluePaint")]
    [InlineData("YelloPaintButton", 3000, "YelloPaintButton", "YellowPaint")]
    [InlineData("GreenPaintButton", 5000, "GreenPaintButton", "GreenPaint")]
    [InlineData("Rim1", 500, "Rim1", "Rim1")]
    [InlineData("Rim2", 1000, "Rim2", "Rim2")]
    [InlineData("Rim3", 1500, "Rim3", "Rim3")]
    [InlineData("spoiler1", 500, "spoiler1", "Spoiler1")]
    [InlineData("spoiler2", 1000, "spoiler2", "Spoiler2")]
    [InlineData("spoiler3", 1500, "spoiler3", "Spoiler3")]
    public void EachItemNeedsItsWholePrice(string button, int price, string key, string item)
    {
        // Worked for Rim2: 999 coins are refused and left as they are; with exactly 1000 the
        // purchase goes through and leaves 0.
        PlayerPrefs.SetInt("CoinsAded", price - 1);
        Run("wait 1", "press On_ClickButton Play", "press OnClick_Purchasing_Button " + button);
        Assert.Equal(price - 1, PlayerPrefs.GetInt("CoinsAded"));
        Assert.True(Find<MainMenuController>().WatchVideoPanel.activeSelf);
        // The saved coins are changed between presses, so the purchase is expected to read the
        // saved value at that moment.
        PlayerPrefs.SetInt("CoinsAded", price);
        Type("press OnClick_Purchasing_Button cancil", "press OnClick_Purchasing_Button " + button);
        Assert.Equal(0, PlayerPrefs.GetInt("CoinsAded"));
        // The saved key is not always the button name: BluPaintButton saves BluLockPAint.
        Assert.Equal(1, PlayerPrefs.GetInt(key));
        Assert.True(Find(item + "Owned").activeSelf && !Find(item + "Buy").activeSelf);
    }

    [Fact]
    public void LevelButtonShowsLoadingDropsTheBannerAndOpensThatLevel()
    {
        Run("wait 1", "press On_ClickButton LevelSelection");
        var m = Find<MainMenuController>();
        // Called as a method rather than pressed, so the loading object can be checked before any
        // time passes.
        m.lvl_selection_Button("11");
        Assert.True(m.loadingObj.activeSelf);
        Type("wait 0.02");
        // The whole output is searched because the removal may print during the direct call,
        // before Type starts counting.
        Assert.Contains("ad: banner Banner at Top removed", output.ToString());
        // The static counter holds 10 for level 11, one below the level number.
        Assert.Equal(10, MainMenuController.lvl_counter);
        Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
        Assert.Equal(" Level  11", Find<GameController>().lvl_nO.text);
    }
}
