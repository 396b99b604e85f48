/*
 * Plays levels through typed commands: each test boots the game, waits out the one-second loading
 * screen, picks a level by its one-based number and then touches, hits, presses or waits, checking
 * public fields, saved values and printed lines. Delays are pinned by waiting just short of them
 * and then past them. Find and Find<T> take the first match among the objects alive at that
 * moment, so after a replay or Next the controller must be looked up again. A second Run boots
 * again without repeating the base constructor's reset.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Utility;
using Xunit;

public class GameplayTests : GameTest
{
    /// <summary>
    /// Looked up on every use, so after a reload it reaches the new car; with no active Player it
    /// fails with a null reference.
    /// </summary>
    static Transform Car => GameObject.FindGameObjectWithTag("Player").transform;

    [Fact]
    public void LevelStartSetsUpTheLevelTheCarAndTheAds()
    {
        // Both are saved as 1 before booting; with them set, the test expects neither the rate
        // panel nor the control tutorial to open.
        PlayerPrefs.SetInt("rated", 1);
        PlayerPrefs.SetInt("control", 1);
        Run("wait 1");
        Color yellow = Find<MainMenuController>().yellow;
        string printed = Type("press On_ClickButton Yellow", "press On_ClickButton rim2", "press lvl_selection_Button 3");
        var g = Find<GameController>();
        // Level 3 maps to index 2 of the twenty level roots, and it must be the only active one.
        Assert.Equal(new[] { 2 }, Enumerable.Range(0, 20).Where(i => g.lvls[i].activeSelf));
        Assert.Equal(" Level  3", g.lvl_nO.text);
        Assert.Equal("ground3", g.rend.sharedMaterial.mainTexture.name);
        Assert.All(g.WheelsModel, w => Assert.Equal("rim2", w.sharedMaterial.mainTexture.name));
        Assert.Equal(yellow, Find("Body").GetComponent<Renderer>().sharedMaterial.color);
        Assert.False(g.RateUSPanel.activeSelf || g.ControllerTaturial.activeSelf);
        // The order is checked: the scene loads, the banner is loaded and shown, and only then the
        // Unity ad shows.
        Assert.Contains("scene: GamePlay loaded\nNull tha banner\nad: banner Banner at Top loaded\nad: banner Banner at Top shown\nad: Unity ad shown", printed.Replace("\r", ""));
    }

    [Fact]
    public void DefaultRimChosenAfterAPaidOneLeavesTheWheelsTheirOwnTexture()
    {
        // rim3 is picked just before rim1, so a leftover paid choice would show on the wheels as a
        // rim3 texture.
        Run("wait 1", "press On_ClickButton Play", "press On_ClickButton rim", "press On_ClickButton rim3", "press On_ClickButton rim1", "press lvl_selection_Button 1");
        Assert.All(Find<GameController>().WheelsModel, w => Assert.Equal("rim1", w.sharedMaterial.mainTexture.name));
    }

    [Fact]
    public void GroundTexturesRepeatEveryFourLevelsUpToLevelTwelve()
    {
        // Worked: level 5 is one past four, so it wraps to ground1; 11 then Next is 12, giving
        // ground4; one more Next is 13, past twelve, giving asphalt.
        Run("wait 1", "press lvl_selection_Button 5");
        Assert.Equal("ground1", Find<GameController>().rend.sharedMaterial.mainTexture.name);
        Run("wait 1", "press lvl_selection_Button 11", "press OnClick_Button Next");
        Assert.Equal("ground4", Find<GameController>().rend.sharedMaterial.mainTexture.name);
        Type("press OnClick_Button Next");
        Assert.Equal("asphalt", Find<GameController>().rend.sharedMaterial.mainTexture.name);
    }

    [Fact]
    public void FromTheThirdLevelAUnityAdShowsOrElseAnInterstitial()
    {
        // Level 2 shows neither ad; level 3, reached by Next, shows a Unity ad, and replaying
        // level 3 is expected to show an interstitial instead.
        string printed = Run("wait 1", "press lvl_selection_Button 2");
        Assert.DoesNotContain("ad: Unity ad shown", printed);
        Assert.DoesNotContain("ad: interstitial shown", printed);
        Assert.Contains("ad: Unity ad shown", Type("press OnClick_Button Next"));
        printed = Type("press OnClick_Button reply");
        Assert.DoesNotContain("ad: Unity ad shown", printed);
        Assert.Contains("ad: interstitial shown", printed);
    }

    [Fact]
    public void GameplayButtonsPauseRestartGoOnRateSteerAndLeave()
    {
        Run("wait 1", "press lvl_selection_Button 1");
        var g = Find<GameController>();
        Assert.Contains("ad: Unity ad shown", Type("press OnClick_Button Pause"));
        Assert.True(g.Pause_Level.activeSelf);
        Type("press OnClick_Button resume");
        Assert.False(g.Pause_Level.activeSelf);
        Type("press OnClick_Button control");
        // The control button opens the controller panel, hides the tutorial and saves control as
        // 1.
        Assert.True(g.Car_controller.activeSelf && !g.ControllerTaturial.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("control"));
        // Each mode closes the panel and sets the two steering flags: steering uses the wheel,
        // tilt uses the accelerometer, and LftRigjtBtns uses neither.
        foreach (var (mode, wheel, tilt) in new[] { ("steering", true, false), ("tilt", false, true), ("LftRigjtBtns", false, false) })
        {
            Type("press OnClick_Button control", "press OnClick_Button " + mode);
            Assert.False(g.Car_controller.activeSelf);
            Assert.Equal((wheel, tilt), (RCC_Settings.Instance.useSteeringWheelForSteering, RCC_Settings.Instance.useAccelerometerForSteering));
        }
        g.RateUSPanel.SetActive(true);
        Type("press OnClick_Button no");
        Assert.False(g.RateUSPanel.activeSelf);
        // Rate is expected to save rated as 1, and each of the four buttons to open its own store
        // link, matched by the suffixes in the loop below.
        string printed = Type("press Horn", "press OnClick_Button Rate", "press OnClick_Button bottleShoot", "press OnClick_Button Prisoner", "press OnClick_Button Sniper");
        Assert.Contains("sound: Horn plays", printed);
        foreach (string app in new[] { "main", "second", "third", "fourth" })
            Assert.Contains("open url: https://play.google.com/store/apps/details?id=com.example.app." + app, printed);
        Assert.Equal(1, PlayerPrefs.GetInt("rated"));
        Type("press OnClick_Button reply");
        // Replay reloads the scene, so a new controller is expected on the same level.
        Assert.NotSame(g, Find<GameController>());
        Assert.Equal(" Level  1", Find<GameController>().lvl_nO.text);
        Type("press OnClick_Button Next");
        Assert.Equal(" Level  2", Find<GameController>().lvl_nO.text);
        Type("press OnClick_Button menu");
        Assert.Equal("Loading", SceneManager.GetActiveScene().name);
        Type("wait 1");
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void CoinAddsTenAndShowsPlusTenForASecond()
    {
        Run("wait 1", "press lvl_selection_Button 1");
        var t = Find<Tranparency_controller>();
        Assert.Contains("sound: CoinSound plays", Type("touch Coin"));
        // The coin's value goes both to the static Coins_Cash and to the saved singleCoin.
        Assert.Equal(10, Tranparency_controller.Coins_Cash);
        Assert.Equal(10, PlayerPrefs.GetInt("singleCoin"));
        Assert.Single(Program.Objects(), o => o.tag == "Coin" && o.activeInHierarchy);
        Assert.True(t.show_Text.activeSelf);
        // The +10 text must still show at 0.9 seconds and be gone at 1.0.
        Type("wait 0.9");
        Assert.True(t.show_Text.activeSelf);
        Type("wait 0.1");
        Assert.False(t.show_Text.activeSelf);
    }

    [Fact]
    public void SeeThroughObstacleTurnsAdditiveWhileTheCarIsInIt()
    {
        Run("wait 1", "press lvl_selection_Button 1", "touch Transparent");
        var glass = GameObject.FindGameObjectWithTag("Transparent").GetComponent<Renderer>();
        Assert.Equal("Particles/Additive", glass.sharedMaterial.shader.name);
        Type("leave Transparent");
        Assert.Equal("Mobile/Diffuse", glass.sharedMaterial.shader.name);
    }

    [Fact]
    public void LiftStartsItsAnimationAndTakesTheWheelForTwoSeconds()
    {
        Run("wait 1", "press lvl_selection_Button 1", "touch Lift");
        Assert.True(GameObject.FindGameObjectWithTag("Lift").GetComponent<Animator>().enabled);
        var driving = Car.GetComponent<RCC_CarControllerV3>();
        // Driving stays off at 1.9 seconds and comes back at 2.0.
        Type("wait 1.9");
        Assert.False(driving.enabled);
        Type("wait 0.1");
        Assert.True(driving.enabled);
    }

    [Fact]
    public void ParkingClearsTheLevelAndCountsUpTheResults()
    {
        // Worked: two coins of 10 give 20 earned; adding the 1000 reward makes a total of 1020,
        // and 500 + 1020 = 1520 is saved.
        PlayerPrefs.SetInt("CoinsAded", 500);
        Run("wait 1", "press lvl_selection_Button 1", "touch Coin", "touch Coin");
        var t = Find<Tranparency_controller>();
        string printed = Type("touch Clear");
        Assert.Equal(1, PlayerPrefs.GetInt("unlock0"));
        Assert.True(t.Clear_text.activeSelf && t.completeAnalytics[0].activeSelf && !t.ClearLevel.activeSelf);
        Assert.Contains("ad: banner Banner at Top removed", printed);
        printed = Type("wait 2.5");
        // After 2.5 seconds the clear panel replaces the controller's own object, and with the
        // network up the medium banner shows instead of the ad panel.
        Assert.True(t.ClearLevel.activeSelf && !t.gameObject.activeSelf);
        Assert.False(t.RatePanel.activeSelf || t.adPanel.activeSelf);
        Assert.Contains("ad: banner MediumRectangle at BottomRight shown", printed);
        var score = Find<ScoreCountrer>();
        // 3.1 seconds is expected to be enough for the count-up to finish and hand over to the
        // clear buttons.
        Type("wait 3.1");
        Assert.Equal(("20", "1000", "1020"), (score.EarnCash.text, score.LevelReward.text, score.TotalCash.text));
        Assert.Equal(1520, PlayerPrefs.GetInt("CoinsAded"));
        Assert.True(score.Clear_Buttons.activeSelf && !score.gameObject.activeSelf);
    }

    [Fact]
    public void CrashCountsTheHitThenFailsTheLevel()
    {
        Run("wait 1", "press lvl_selection_Button 1");
        var t = Find<Tranparency_controller>();
        string printed = Type("hit Demage");
        // One hit is counted against the 2 shown in the text, with a vibration before the hit
        // sound.
        Assert.Equal("Hit : 1/ 2", t.myCollisionText.text);
        Assert.Contains("device: vibrate\nsound: HitSound plays", printed.Replace("\r", ""));
        Assert.Equal("Particles/Additive", GameObject.FindGameObjectWithTag("Demage").GetComponent<Renderer>().sharedMaterial.shader.name);
        Assert.True(t.failedAnalytics[0].activeSelf && !t.LevelFailed.activeSelf);
        // The failed panel follows one second after the hit, with the medium banner rather than
        // the ad panel since the network is up.
        printed = Type("wait 1");
        Assert.True(t.LevelFailed.activeSelf && !t.gameObject.activeSelf && !t.adPanel.activeSelf);
        Assert.Contains("ad: banner MediumRectangle at BottomRight shown", printed);
    }

    [Fact]
    public void OfflineTheAdPanelStandsInForTheBannerAndLevelFiveAsksForARating()
    {
        // Offline, clearing level 4 shows the ad panel where the banner would go; Next gives level
        // 5, whose clear asks for a rating instead, and a crash on level 6 shows the ad panel
        // again.
        Application.internetReachability = NetworkReachability.NotReachable;
        Run("wait 1", "press lvl_selection_Button 4", "touch Clear", "wait 2.5");
        Assert.True(Find<Tranparency_controller>().adPanel.activeSelf);
        Assert.False(Find<Tranparency_controller>().RatePanel.activeSelf);
        Type("press OnClick_Button Next", "touch Clear", "wait 2.5");
        Assert.True(Find<Tranparency_controller>().RatePanel.activeSelf);
        Type("press OnClick_Button Next", "hit Demage", "wait 1");
        Assert.True(Find<Tranparency_controller>().adPanel.activeSelf);
    }

    [Fact]
    public void IntroCameraOrbitsTheCarThenHandsOverToTheDrivingCamera()
    {
        string printed = Run("wait 1", "press lvl_selection_Button 1");
        var orbit = Find<rotateAround>();
        Assert.False(orbit.Ui_Buttons.activeSelf || orbit.cm.enabled);
        Assert.Contains("sound: Music stops", printed);
        float radius = (orbit.transform.position - Car.position).magnitude;
        // Worked: one second of orbit turns the camera to a yaw of 40 degrees, to one decimal
        // place, and since it circles the car its distance stays the measured radius to three
        // places.
        Type("wait 1");
        Assert.Equal(40, orbit.transform.eulerAngles.y, 1);
        Assert.Equal(radius, (orbit.transform.position - Car.position).magnitude, 3);
        // At three seconds in all the orbit has handed over: UI and driving camera on, orbit
        // disabled, music back.
        printed = Type("wait 2");
        Assert.True(orbit.Ui_Buttons.activeSelf && orbit.cm.enabled && !orbit.enabled);
        Assert.Contains("sound: Music plays", printed);
    }

    [Fact]
    public void DriverPanelShowsUntilDismissedOnce()
    {
        Run("wait 1", "press lvl_selection_Button 1");
        Assert.True(Find<DriverSelector>().driverPanel.activeSelf);
        Type("press Onclick_buttons");
        Assert.False(Find<DriverSelector>().driverPanel.activeSelf);
        // After a replay the panel stays hidden, so the dismissal is expected to outlast the
        // reload.
        Type("press OnClick_Button reply");
        Assert.False(Find<DriverSelector>().driverPanel.activeSelf);
    }

    [Fact]
    public void FollowCameraSettlesBehindTheCarLookingAtIt()
    {
        Run("wait 1", "press lvl_selection_Button 1");
        // Worked: the car at (3, 1, 2) turned 90 degrees about y faces +x, so a camera 10 behind
        // and 5 above settles at (-7, 6, 2); the second check compares its forward axis with the
        // unit vector to the car.
        Car.position = new Vector3(3, 1, 2);
        Car.rotation = Quaternion.Euler(0, 90, 0);
        Type("wait 6");
        Transform camera = Find<SmoothFollow>().transform;
        Assert.Equal(0, (camera.position - new Vector3(-7, 6, 2)).magnitude, 2);
        Vector3 look = camera.rotation * Vector3.forward, toCar = Car.position - camera.position;
        Assert.Equal(0, (look - toCar * (1 / toCar.magnitude)).magnitude, 3);
    }

    [Fact]
    public void TurntableTurnsTheModelEachPhysicsStep()
    {
        Run("wait 1", "press On_ClickButton Play", "wait 1");
        var turntable = Find<AutoRotate>();
        // After one second in the menu the model's yaw is expected at 51 degrees to one decimal
        // place, with no pitch.
        Assert.Equal(51, turntable.transform.eulerAngles.y, 1);
        Assert.Equal(0, turntable.transform.eulerAngles.x, 3);
    }

    [Fact]
    public void TimedObjectsGoAfterTheirDelays()
    {
        Run("wait 1", "press lvl_selection_Button 1");
        GameObject hint = Find("TutorialHint"), check = Find("CheckMark");
        Type("wait 3");
        // CheckMark is destroyed within three seconds, which the Object bool conversion reports as
        // false, while the hint is deactivated only by five.
        Assert.False(check);
        Assert.True(hint.activeSelf);
        Type("wait 2");
        Assert.False(hint.activeSelf);
    }

    [Fact]
    public void TimedActivatorActivatesDestroysAndReloadsAndTheDestructorCanKeepChildren()
    {
        Run("wait 1");
        GameObject off = new GameObject("Off"), doomed = new GameObject("Doomed"), parent = new GameObject("Parent"), child = new GameObject("Child");
        off.SetActive(false);
        child.transform.parent = parent.transform;
        var destructor = parent.AddComponent<TimedObjectDestructor>();
        // m_DetachChildren is private, so it is set by reflection to make the destructor free its
        // child before the parent goes.
        typeof(TimedObjectDestructor).GetField("m_DetachChildren", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(destructor, true);
        new GameObject("Timer").AddComponent<TimedObjectActivator>().entries.entries = new[]
        {
            new TimedObjectActivator.Entry { target = off, action = TimedObjectActivator.Action.Activate, delay = 1 },
            new TimedObjectActivator.Entry { target = doomed, action = TimedObjectActivator.Action.Destroy, delay = 1 },
            new TimedObjectActivator.Entry { action = TimedObjectActivator.Action.ReloadLevel, delay = 2 },
        };
        Type("wait 1.02");
        Assert.True(off.activeSelf);
        Assert.False(doomed || parent);
        // The child survives only because it was detached: removing a GameObject removes every
        // child still under its transform.
        Assert.True(child);
        // The reload entry fires at two seconds and reloads the current scene, which is MainMenu.
        Assert.Contains("scene: MainMenu loaded", Type("wait 1"));
    }
}
