// Stands in for the game's scene files, which are not here: builds the three scenes in code, in
// build order, with the objects, values and links that the scripts' inspector fields hold. Art is
// a named placeholder; textures and materials are assets, one object each, shared by the scenes.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

static class Scenes
{
    /// <summary>
    /// The rim textures are created once for the class and handed to both scenes. MainMenu gets all
    /// four, with rim1 at index 0. GamePlay gets Skip(1), so its RimsTextures[0] is rim2 and its
    /// index 2 is rim4.
    /// </summary>
    static readonly Texture[] RimTextures = { Tex("rim1"), Tex("rim2"), Tex("rim3"), Tex("rim4") };
    static readonly Texture[] GroundTextures = { Tex("ground1"), Tex("ground2"), Tex("ground3"), Tex("ground4") };
    /// <summary>
    /// These materials live in static fields, so MainMenu and GamePlay hold the very same Material
    /// objects. A colour or texture set on CarPaint, CarSpoiler or Rim in one scene is still there
    /// after the next scene is built. Rim starts with rim1 as its texture.
    /// </summary>
    static readonly Material CarPaint = Mat("CarPaint"), CarSpoiler = Mat("CarSpoiler"), Rim = Mat("Rim", RimTextures[0]);
    static readonly Material Ground = Mat("Ground", Tex("asphalt")), Glass = Mat("Glass"), Wall = Mat("Wall");

    /// <summary>
    /// Registration order gives the build indexes: Loading 0, MainMenu 1, GamePlay 2. Program.Boot
    /// registers only while no scene is active, then loads index 0. LoadScene by name finds these
    /// same names through Engine.SceneIndex.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("Loading", Loading);
        Engine.AddScene("MainMenu", MainMenu);
        Engine.AddScene("GamePlay", GamePlay);
    }

    static void Loading()
    {
        // Label with a null parent makes LoadingText a root object, so it lies beside AdsManager
        // and LoadingBar rather than under them.
        var ads = Make("AdsManager").AddComponent<GoogleMobileAdsDemoScript>();
        ads.sl = Make("LoadingBar").AddComponent<Slider>();
        ads.texxt = Label("LoadingText", null, "Loading...");
    }

    static void MainMenu()
    {
        var m = Make("MenuController").AddComponent<MainMenuController>();
        var canvas = Make("Canvas");
        m.mainMenu = Make("MainMenu", canvas);
        m.playButton1 = Make("PlayButton", m.mainMenu);
        m.Playbutton2 = Make("StartButton", canvas, false);
        m.VeichleSelection = Make("VehicleSelection", canvas, false);
        m.paintPanel = Make("PaintPanel", m.VeichleSelection);
        // The Buy buttons start active and the matching Owned markers start inactive. The two
        // arrays line up by index: blue, yellow, green.
        m.Paint_UnlockButtons = Many(m.paintPanel, true, "BluePaintBuy", "YellowPaintBuy", "GreenPaintBuy");
        m.SmallLocksButton = Many(m.paintPanel, false, "BluePaintOwned", "YellowPaintOwned", "GreenPaintOwned");
        m.RimPanel = Make("RimPanel", m.VeichleSelection);
        m.rim = Many(m.RimPanel, true, "Rim1Buy", "Rim2Buy", "Rim3Buy");
        m.rimUnlocks_image = Many(m.RimPanel, false, "Rim1Owned", "Rim2Owned", "Rim3Owned");
        m.spoiler = Make("SpoilerPanel", m.VeichleSelection);
        m.Spolier = Many(m.spoiler, true, "Spoiler1Buy", "Spoiler2Buy", "Spoiler3Buy");
        m.spolierUnlockImages = Many(m.spoiler, false, "Spoiler1Owned", "Spoiler2Owned", "Spoiler3Owned");
        m.LevelSelection = Make("LevelSelection", canvas, false);
        m.LevelsMenu = new[] { Make("LevelsPage1", m.LevelSelection), Make("LevelsPage2", m.LevelSelection, false) };
        // The loop makes Level1Lock to Level19Lock. i / 10 picks the page: i = 0..9 goes on
        // LevelsPage1, and i = 10..18 goes on the hidden LevelsPage2. For example, i = 12 gives
        // Level13Lock on page index 1.
        m.locks = Enumerable.Range(0, 19).Select(i => Make("Level" + (i + 1) + "Lock", m.LevelsMenu[i / 10])).ToArray();
        m.AboutUS_Panel = Make("AboutUsPanel", canvas, false);
        m.SettingPanel = Make("SettingPanel", canvas, false);
        m.QuitPanel = Make("QuitPanel", canvas, false);
        m.WatchVideoPanel = Make("WatchVideoPanel", canvas, false);
        m.loadingObj = Make("LoadingPanel", canvas, false);
        m.AllCoin = Label("AllCoin", canvas, "0");
        m.btn_click = Sound("ButtonClick");
        // The showroom car is an inactive root, so its AutoRotate is not woken until something
        // activates CarModel.
        m.CarModel = Make("CarModel", null, false);
        m.CarModel.AddComponent<AutoRotate>().y = 1;
        Paint("Body", m.CarModel, CarPaint);
        Paint("Spoiler", m.CarModel, CarSpoiler);
        m.Rims = Wheels(m.CarModel);
        m.RimsTextures = RimTextures;
        m.Car_Color = CarPaint;
        m.Car_Spoiler = CarSpoiler;
        m.blue = new Color(0, 0, 1);
        m.orange = new Color(1, 0.5f, 0);
        m.yellow = new Color(1, 0.9f, 0);
        m.green = new Color(0, 0.8f, 0);
        m.Spoilercolors = new[] { new Color(1, 0, 0), new Color(0, 0, 0), new Color(1, 1, 1), new Color(0.5f, 0.5f, 0.5f) };
    }

    static void GamePlay()
    {
        var canvas = Make("Canvas");
        // The Player tag is what Program's touch, leave and hit commands look up for the car. The
        // Collider lets a collision message carry something.
        var car = Make("Car", null, true, "Player");
        car.AddComponent<Collider>();
        car.AddComponent<Rigidbody>();
        car.AddComponent<AudioSource>();
        car.AddComponent<RCC_CarControllerV3>();
        Paint("Body", car, CarPaint);
        Paint("Spoiler", car, CarSpoiler);

        var g = Make("GameController").AddComponent<GameController>();
        g.rend = Paint("Ground", null, Ground);
        g.Ground_textures = GroundTextures;
        // With Skip(1), GamePlay's rim choices begin at rim2 (see RimTextures).
        g.RimsTextures = RimTextures.Skip(1).ToArray();
        g.WheelsModel = Wheels(car);
        // Level is called with 1 to 20, giving twenty inactive roots Level1 to Level20, stored at
        // indexes 0 to 19.
        g.lvls = Enumerable.Range(1, 20).Select(Level).ToArray();
        g.lvl_nO = Label("LevelLabel", canvas, "");
        g.Pause_Level = Make("PausePanel", canvas, false);
        g.loading = Make("LoadingPanel", canvas, false);
        g.Car_controller = Make("ControllerChoicePanel", canvas, false);
        g.ControllerTaturial = Make("ControllerTutorial", canvas);
        g.Taturial = Make("TutorialHint", canvas);
        g.CheckImage = Make("CheckMark", canvas);
        g.RateUSPanel = Make("RateUsPanel", canvas, false);
        g.btn_click = Sound("ButtonClick");
        g.CarHorn = Sound("Horn");
        // One entry switches the tutorial hint off 5 s after the activator runs.
        Make("Hints").AddComponent<TimedObjectActivator>().entries.entries = new[]
        {
            new TimedObjectActivator.Entry { target = g.Taturial, action = TimedObjectActivator.Action.Deactivate, delay = 5 },
        };
        // m_TimeOut is private, so it is set by reflection through Set.
        Set(g.CheckImage.AddComponent<TimedObjectDestructor>(), "m_TimeOut", 3f);

        var t = car.AddComponent<Tranparency_controller>();
        // Tranparency_controller keeps these as GameObjects, so only the Label's gameObject is
        // stored.
        t.show_Text = Label("PlusTen", canvas, "+10", false).gameObject;
        t.show_Text.AddComponent<Autofalse>().set_time = 1;
        t.Clear_text = Label("ClearText", canvas, "Parked!", false).gameObject;
        t.ClearLevel = Make("ClearPanel", canvas, false);
        t.ScoreCounter_ = Make("ScoreCounter", t.ClearLevel, false);
        // ScoreCountrer sits on an inactive object under the inactive ClearPanel. Engine.Wake
        // skips objects that are not active in the hierarchy, so this script gets no Awake or
        // Start until both are switched on.
        var score = t.ScoreCounter_.AddComponent<ScoreCountrer>();
        score.EarnCash = Label("EarnCash", t.ClearLevel, "0");
        score.LevelReward = Label("LevelReward", t.ClearLevel, "0");
        score.TotalCash = Label("TotalCash", t.ClearLevel, "0");
        score.Speed1 = 500;
        score.Speed3 = 1000;
        score.Clear_Buttons = Make("ClearButtons", t.ClearLevel, false);
        t.LevelFailed = Make("FailedPanel", canvas, false);
        t.adPanel = Make("AdPanel", canvas, false);
        t.myCollisionText = Label("HitText", canvas, "Hit : 0/ 2");
        // The controller and GameController share one RateUsPanel object rather than two copies.
        t.RatePanel = g.RateUSPanel;
        t.Car_Color = CarPaint;
        t.Coin_sound = Sound("CoinSound");
        t.Failed_sound = Sound("FailedSound");
        t.ClearLvl_Sound = Sound("ClearSound");
        t.hitSound = Sound("HitSound");
        var analytics = Make("Analytics");
        // These make inactive markers Level1Complete to Level20Complete and Level1Failed to
        // Level20Failed, at indexes 0 to 19, all under one Analytics root.
        t.completeAnalytics = Enumerable.Range(1, 20).Select(i => Make("Level" + i + "Complete", analytics, false)).ToArray();
        t.failedAnalytics = Enumerable.Range(1, 20).Select(i => Make("Level" + i + "Failed", analytics, false)).ToArray();

        var camera = Make("MainCamera");
        camera.transform.position = new Vector3(0, 4, -10);
        var orbit = camera.AddComponent<rotateAround>();
        orbit.cm = camera.AddComponent<RCC_Camera>();
        // rt points at the component itself.
        orbit.rt = orbit;
        orbit.Car = car;
        orbit.timechek = 3;
        orbit.Ui_Buttons = Make("DrivingButtons", canvas, false);
        orbit.music = Sound("Music");
        var follow = Make("FollowCamera").AddComponent<SmoothFollow>();
        // SmoothFollow's target and damping values are private fields, so they are filled in by
        // reflection.
        Set(follow, "target", car.transform);
        Set(follow, "rotationDamping", 3f);
        Set(follow, "heightDamping", 2f);
        Make("DriverSelector").AddComponent<DriverSelector>().driverPanel = Make("DriverPanel", canvas);
    }

    static GameObject Level(int number)
    {
        // The level root starts inactive, so its parts are not active in the hierarchy. Program's
        // touch and hit find parts only in a level that has been switched on.
        var level = Make("Level" + number, null, false);
        Part(level, "Coin", "Coin");
        Part(level, "Coin", "Coin");
        Part(level, "GlassWall", "Transparent").AddComponent<Renderer>().sharedMaterial = Glass;
        // The lift's Animator starts disabled, and Program's show lists it as "Animator off".
        Part(level, "Lift", "Lift").AddComponent<Animator>().enabled = false;
        Part(level, "Wall", "Demage").AddComponent<Renderer>().sharedMaterial = Wall;
        Part(level, "ParkingSpot", "Clear");
        return level;
    }

    static GameObject Part(GameObject level, string name, string tag)
    {
        // Every part gets a Collider, so Meet has a component to send with OnTriggerEnter and
        // OnTriggerExit.
        var part = Make(name, level, true, tag);
        part.AddComponent<Collider>();
        return part;
    }

    /// <summary>
    /// All four wheel renderers share the one Rim material, so one texture change on it reaches
    /// every wheel.
    /// </summary>
    static Renderer[] Wheels(GameObject car) =>
        new[] { "FrontLeftRim", "FrontRightRim", "RearLeftRim", "RearRightRim" }.Select(n => Paint(n, car, Rim)).ToArray();

    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        // The tag defaults to "Untagged". A null parent leaves the object as a root, which
        // GetRootGameObjects then returns.
        var g = new GameObject(name) { tag = tag };
        g.transform.parent = parent?.transform;
        // Activation is set after parenting. An active child under an inactive parent still stays
        // out of the hierarchy.
        g.SetActive(active);
        return g;
    }

    static GameObject[] Many(GameObject parent, bool active, params string[] names) => names.Select(n => Make(n, parent, active)).ToArray();

    /// <summary>
    /// Each sound is its own active root holding an AudioSource, because the scripts' fields take
    /// the GameObject.
    /// </summary>
    static GameObject Sound(string name)
    {
        var g = Make(name);
        g.AddComponent<AudioSource>();
        return g;
    }

    static Text Label(string name, GameObject parent, string text, bool active = true)
    {
        var label = Make(name, parent, active).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Renderer Paint(string name, GameObject parent, Material material)
    {
        var renderer = Make(name, parent).AddComponent<Renderer>();
        // The renderer takes a shared material, not a copy. Changing CarPaint's colour recolours
        // both the menu car and the driven car.
        renderer.sharedMaterial = material;
        return renderer;
    }

    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

    static Texture Tex(string name) => new Texture { name = name };

    /// <summary>
    /// Every material uses the Mobile/Diffuse shader, and Program's show prints its name.
    /// </summary>
    static Material Mat(string name, Texture texture = null) => new Material(Shader.Find("Mobile/Diffuse")) { name = name, mainTexture = texture };
}
