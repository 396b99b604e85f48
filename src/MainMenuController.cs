/*
 * Drives the main menu scene and the car customisation shop. Start restores purchases and level
 * unlocks from PlayerPrefs and resets which panels are visible. On_ClickButton routes UI commands
 * by string to switch panels, open links, and apply paint, rim and spoiler looks. Paint and wheel
 * choices are kept in static flags, and the chosen level is kept in lvl_counter, so they are still
 * readable after the GamePlay scene loads. OnClick_Purchasing_Button spends the saved CoinsAded
 * balance and writes the unlock keys that Start reads back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuController : MonoBehaviour {

    public GameObject mainMenu;
    public GameObject VeichleSelection;
    public GameObject LevelSelection;
    public GameObject AboutUS_Panel;
    public GameObject SettingPanel;
    public GameObject CarModel;
    public GameObject playButton1;
    public GameObject Playbutton2;
    public GameObject loadingObj;
    public GameObject QuitPanel;
    public GameObject paintPanel;
    public GameObject RimPanel;
    public GameObject spoiler;
    public GameObject btn_click;
    public Texture[] RimsTextures;
    public Renderer[] Rims;
    /// <summary>
    /// The paint flags are static, and the paint buttons keep exactly one of them true once any
    /// paint is picked; all four start false.
    /// </summary>
    public static bool Blue_Paint;
    public static bool GreenPaint;
    public static bool YellowPaint;
    public static bool OrangePaint;
    /// <summary>
    /// At most one wheel flag is true; all false is both the default state and the result of rim1.
    /// </summary>
    public static bool wheel1;
    public static bool wheel2;
    public static bool wheel3;

    /// <summary>
    /// These are shared material assets, so setting their color changes every renderer that uses
    /// them, not only the menu car.
    /// </summary>
    public Material Car_Color;
    public Material Car_Spoiler;
    public Color orange;
    public Color green;
    public Color yellow;
    public Color blue;
    public Color[] Spoilercolors;
    public Text AllCoin;
    /// <summary>
    /// Level lock overlays indexed from 0. Start reads 19 unlock keys, so this array needs at least
    /// 19 entries.
    /// </summary>
    public GameObject[] locks;
   
    /// <summary>
    /// Static zero-based level index written by lvl_selection_Button just before GamePlay loads, so
    /// the value survives the scene change.
    /// </summary>
    public static int lvl_counter;
    /// <summary>
    /// Two pages of level buttons, switched by the backk and next commands.
    /// </summary>
    public GameObject[] LevelsMenu;
    public GameObject WatchVideoPanel;
    /// <summary>
    /// Buy buttons and their unlocked counterparts are parallel arrays. Indexes 0 to 2 of
    /// Paint_UnlockButtons and SmallLocksButton are blue, yellow and green. rim with
    /// rimUnlocks_image and Spolier with spolierUnlockImages follow Rim1 to Rim3 and spoiler1 to
    /// spoiler3.
    /// </summary>
    public GameObject[] Paint_UnlockButtons;
    public GameObject[] SmallLocksButton;
    public GameObject[] rim;
    public GameObject[] Spolier;
    public GameObject[] rimUnlocks_image;
    public GameObject[] spolierUnlockImages;
    /// <summary>
    /// Restores purchases: for each saved key equal to 1, the buy button is hidden and the unlocked
    /// image shown. These are the same keys OnClick_Purchasing_Button writes, so a purchase
    /// survives restarts, while a missing key reads as 0 and leaves the item locked.
    /// </summary>
    void Start () {
        if (PlayerPrefs.GetInt("BluLockPAint")==1)
        {
            Paint_UnlockButtons[0].SetActive(false);
            SmallLocksButton[0].SetActive(true);
        }
        if (PlayerPrefs.GetInt("YelloPaintButton") == 1)
        {
            Paint_UnlockButtons[1].SetActive(false);
            SmallLocksButton[1].SetActive(true);
        }
        if (PlayerPrefs.GetInt("GreenPaintButton") == 1)
        {
            SmallLocksButton[2].SetActive(true);
            Paint_UnlockButtons[2].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Rim1") == 1)
        {
            rim[0].SetActive(false);
            rimUnlocks_image[0].SetActive(true);
        }
        if (PlayerPrefs.GetInt("Rim2") == 1)
        {
            rim[1].SetActive(false);
            rimUnlocks_image[1].SetActive(true);
        }
        if (PlayerPrefs.GetInt("Rim3") == 1)
        {
            rimUnlocks_image[2].SetActive(true);
            rim[2].SetActive(false);
        }

        if (PlayerPrefs.GetInt("spoiler1") == 1)
        {
            spolierUnlockImages[0].SetActive(true);
            Spolier[0].SetActive(false);
        }
        if (PlayerPrefs.GetInt("spoiler2") == 1)
        {
            spolierUnlockImages[1].SetActive(true);
            Spolier[1].SetActive(false);
        }
        if (PlayerPrefs.GetInt("spoiler3") == 1)
        {
            spolierUnlockImages[2].SetActive(true);
            Spolier[2].SetActive(false);
        }


        // Resets the layout so that, of the objects set here, only the main menu and the first
        // play button stay active.
        WatchVideoPanel.SetActive(false);
        mainMenu.SetActive(true);
        VeichleSelection.SetActive(false);
        LevelSelection.SetActive(false);
        AboutUS_Panel.SetActive(false);
        SettingPanel.SetActive(false);
        CarModel.SetActive(false);
        playButton1.SetActive(true);
        Playbutton2.SetActive(false);
        loadingObj.SetActive(false);
        QuitPanel.SetActive(false);
        RimPanel.SetActive(false);
        spoiler.SetActive(false);
        // Displays the saved CoinsAded balance, which is 0 when it was never saved.
        AllCoin.text = "" + PlayerPrefs.GetInt("CoinsAded");
        // Levels 0 to 18 each have their own unlock key; for example, unlock5 equal to 1 hides
        // locks[5], and any other value leaves the lock shown.
        for (int i = 0; i < 19; i++)
        {
            if (PlayerPrefs.GetInt("unlock" + i) == 1)
            {
                locks[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Handles one UI button by its command string. Every branch is a separate if, and since all
    /// the strings differ, at most one branch runs; an unknown string only plays the click sound.
    /// </summary>
    public void On_ClickButton(string s)
    {
        btn_click.GetComponent<AudioSource>().Play();
        if (s=="backk")
        {
            LevelsMenu[0].SetActive(true);
            LevelsMenu[1].SetActive(false);
        }
        if (s == "next")
        {
            LevelsMenu[0].SetActive(false);
            LevelsMenu[1].SetActive(true);
        }
        // Moves from the main menu to vehicle selection, showing the car model and swapping the
        // first play button for the second.
        if (s == "Play")
        {
            mainMenu.SetActive(false);
            VeichleSelection.SetActive(true);
            CarModel.SetActive(true);
            AboutUS_Panel.SetActive(false);
            playButton1.SetActive(false);
            Playbutton2.SetActive(true);
           RimPanel.SetActive(false);
            spoiler.SetActive(false);
        }

        // Level selection hides the car and both play buttons; paintPanel is switched on here
        // while the rim and spoiler panels are closed.
        if (s == "LevelSelection")
        {
            mainMenu.SetActive(false);
            VeichleSelection.SetActive(false);
            LevelSelection.SetActive(true);
            AboutUS_Panel.SetActive(false);
            SettingPanel.SetActive(false);
            CarModel.SetActive(false);
            playButton1.SetActive(false);
            Playbutton2.SetActive(false);
            paintPanel.SetActive(true);
          RimPanel.SetActive(false);
            spoiler.SetActive(false);
        }

        if (s == "About")
        {
            AboutUS_Panel.SetActive(true);
        }

        if (s == "rate")
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.parking.game");
        }
        if (s == "more")
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
        }
        if (s == "settingBack")
        {
            SettingPanel.SetActive(false);
        }
        if (s == "setting")
        {
            SettingPanel.SetActive(true);
        }
        if (s == "ok")
        {
            AboutUS_Panel.SetActive(false);
        }

        if (s == "settingOk")
        {
            SettingPanel.SetActive(false);
        }
        if (s == "Bottle")
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.bottle.shooter");
        }

        // Closes all three customisation panels, then PaintPenelActive reopens paint after 0.3
        // seconds, so the paint panel reappears after a short gap.
        if (s == "paint")
        {
            paintPanel.SetActive(false);
           RimPanel.SetActive(false);
            spoiler.SetActive(false);
           StartCoroutine(PaintPenelActive());
        }
        if (s == "spiler")
        {
            paintPanel.SetActive(false);
           RimPanel.SetActive(false);
            spoiler.SetActive(true);
        }
        if (s == "rim")
        {
            paintPanel.SetActive(false);
            RimPanel.SetActive(true);
            spoiler.SetActive(false);
        }
        // rim1 applies the first texture and clears the wheel flags, so the gameplay car keeps its
        // default rim.
        if (s == "rim1")
        {
            for (int i = 0; i < 4; i++)
            {
                Rims[i].material.mainTexture = RimsTextures[0];
            }
            wheel1 = false;
            wheel2 = false;
            wheel3 = false;
        }
        // rim2 to rim4 apply textures 1 to 3 and each sets exactly one wheel flag: rim2 sets
        // wheel1, rim3 sets wheel2 and rim4 sets wheel3. Rims and RimsTextures therefore need at
        // least four entries.
        if (s == "rim2")
        {
            for (int i = 0; i < 4; i++)
            {
                // Reading Renderer.material gives each wheel its own material instance, so the
                // texture change stays on these four renderers.
                Rims[i].material.mainTexture = RimsTextures[1];
            }
            wheel1 = true;
            wheel2 = false;
            wheel3 = false;
        }
        if (s == "rim3")
        {
            for (int i = 0; i < 4; i++)
            {
                Rims[i].material.mainTexture = RimsTextures[2];
            }
            wheel1 = false;
            wheel2 = true;
            wheel3 = false;
        }
        if (s == "rim4")
        {
            for (int i = 0; i < 4; i++)
            {
                Rims[i].material.mainTexture = RimsTextures[3];
            }
            wheel1 = false;
            wheel2 = false;
            wheel3 = true;
        }
        // Returns to the opening main menu layout with the car hidden.
        if (s == "back")
        {
            mainMenu.SetActive(true);
            VeichleSelection.SetActive(false);
            LevelSelection.SetActive(false);
            AboutUS_Panel.SetActive(false);
            SettingPanel.SetActive(false);
            CarModel.SetActive(false);
            playButton1.SetActive(true);
            Playbutton2.SetActive(false);
           RimPanel.SetActive(false);
            spoiler.SetActive(false);
        }
        // Quitting takes two steps: quit opens a confirmation panel, yes calls Application.Quit,
        // and no closes the panel.
        if (s =="quit")
        {
            QuitPanel.SetActive(true);

        }
        if (s=="no")
        {
            QuitPanel.SetActive(false);
        }
        if (s=="yes")
        {
            Application.Quit();
        }
        // Goes back from level selection to vehicle selection, with the car model and the second
        // play button shown again.
        if (s == "back2")
        {
            mainMenu.SetActive(false);
            VeichleSelection.SetActive(true);
            LevelSelection.SetActive(false);
            AboutUS_Panel.SetActive(false);
            SettingPanel.SetActive(false);
            CarModel.SetActive(true);
            playButton1.SetActive(false);
            Playbutton2.SetActive(true);
            RimPanel.SetActive(false);
            spoiler.SetActive(false);
        }
        // Each paint command sets its own flag, clears the other three and recolors the shared car
        // material.
        if (s == "BluePaint")
        {
            Blue_Paint = true;
            GreenPaint = false;
            YellowPaint = false;
            OrangePaint = false;
            Car_Color.color = blue;
        }
        if (s == "Orange")
        {
            Blue_Paint = false;
            GreenPaint = false;
            YellowPaint = false;
            OrangePaint = true;
            Car_Color.color = orange;
        }
        if (s == "Yellow")
        {
            Blue_Paint = false;
            GreenPaint = false;
            YellowPaint = true;
            OrangePaint = false;
            Car_Color.color = yellow;
        }
        if (s == "Green")
        {
            Blue_Paint = false;
            GreenPaint = true;
            YellowPaint = false;
            OrangePaint = false;
            Car_Color.color = green;
        }
        // Spoiler colors 1 to 4 map to Spoilercolors[0] to [3] and change only the spoiler
        // material; no flag records the choice.
        if (s == "color1")
        {
            Car_Spoiler.color = Spoilercolors[0];
        }
        if (s == "color2")
        {
            Car_Spoiler.color = Spoilercolors[1];
        }
        if (s == "color3")
        {
            Car_Spoiler.color = Spoilercolors[2];
        }
        if (s == "color4")
        {
            Car_Spoiler.color = Spoilercolors[3];
        }
    }
    /// <summary>
    /// Starts a level. It plays the click, shows the loading object and removes banners if the ad
    /// script registered an instance. It then maps the one-based button string to a zero-based
    /// lvl_counter (for example, "7" becomes 6) and loads GamePlay. Strings other than 1 to 11
    /// leave the loading object shown with no scene load.
    /// </summary>
    public void lvl_selection_Button(string s)
    {
        btn_click.GetComponent<AudioSource>().Play();
        loadingObj.SetActive(true);
        // ReferenceEquals compares only the C# reference, so this passes whenever instance was
        // ever assigned, regardless of Unity's own destroyed-object check.
        if (!object.ReferenceEquals(GoogleMobileAdsDemoScript.instance, null))
        {
            GoogleMobileAdsDemoScript.instance.RemoveAllBanner();
        }
    
        if (s == "1")
        {
            lvl_counter = 0;
            SceneManager.LoadScene("GamePlay");
        }
        if (s == "2")
        {
            lvl_counter = 1;
            SceneManager.LoadScene("GamePlay");
        }
        if (s == "3")
        {
            lvl_counter = 2;
            SceneManager.LoadScene("GamePlay");
        }
        if (s == "4")
        {
            lvl_counter = 3;
            SceneManager.LoadScene("GamePlay");
        }
        if (s == "5")
        {
            lvl_counter = 4;
            SceneManager.LoadScene("GamePlay");
        }
        if (s == "6")
        {
            lvl_counter = 5;
            SceneManager.LoadScene("GamePlay");
        }
        if (s == "7")
        {
            lvl_counter = 6;
            SceneManager.LoadScene("GamePlay");
        }
        if (s == "8")
        {
            lvl_counter = 7;
            SceneManager.LoadScene("GamePlay");
        }
        if (s == "9")
        {
            lvl_counter = 8;
            SceneManager.LoadScene("GamePlay");
        }
        if (s == "10")
        {
            lvl_counter = 9;
            SceneManager.LoadScene("GamePlay");
        }
        if (s == "11")
        {
            lvl_counter = 10;
            SceneManager.LoadScene("GamePlay");
        }
    }
    /// <summary>
    /// Used by the paint command so the panel is re-enabled 0.3 seconds after being hidden.
    /// </summary>
    IEnumerator PaintPenelActive()
    {
        yield return new WaitForSeconds(0.3f);
        paintPanel.SetActive(true);
    }
    /// <summary>
    /// Buys a customisation with saved coins. Each item compares CoinsAded with its price; if there
    /// is enough, it shows the unlocked image, subtracts the price, refreshes the coin text, stores
    /// the item key as 1, saves, and hides the buy button. Blue, yellow and green paint cost 1000,
    /// 3000 and 5000, and each rim and spoiler tier costs 500, 1000 and 1500. When coins are short,
    /// the watch-video panel opens instead and the car model is hidden until cancil restores it.
    /// </summary>
    public void OnClick_Purchasing_Button(string s)
    {
        if (s == "BluPaintButton")
        {
           // The check is inclusive, so with exactly 1000 coins the purchase goes through and
           // leaves 0.
           if (PlayerPrefs.GetInt("CoinsAded")>=1000)
           {
               SmallLocksButton[0].SetActive(true);
                    PlayerPrefs.SetInt("CoinsAded", PlayerPrefs.GetInt("CoinsAded") - 1000);
                AllCoin.text = "" + PlayerPrefs.GetInt("CoinsAded");
                    PlayerPrefs.SetInt("BluLockPAint", 1);
                // Save flushes the new balance and the unlock key right away instead of waiting
                // for a normal exit.
                PlayerPrefs.Save();
                if (PlayerPrefs.GetInt("BluLockPAint") == 1)
                {
                    Paint_UnlockButtons[0].SetActive(false);
                }
           }
            else
            {
                WatchVideoPanel.SetActive(true);
                CarModel.SetActive(false);
            }
            
        }
        if (s == "YelloPaintButton")
        {
            if (PlayerPrefs.GetInt("CoinsAded") >= 3000)
            {
                SmallLocksButton[1].SetActive(true);
                PlayerPrefs.SetInt("CoinsAded", PlayerPrefs.GetInt("CoinsAded") - 3000);
                AllCoin.text = "" + PlayerPrefs.GetInt("CoinsAded");
                PlayerPrefs.SetInt("YelloPaintButton", 1);
                PlayerPrefs.Save();
                if (PlayerPrefs.GetInt("YelloPaintButton") == 1)
                {
                    Paint_UnlockButtons[1].SetActive(false);
                }
            }
            else
            {
                WatchVideoPanel.SetActive(true);
                CarModel.SetActive(false);
            }

        }
        if (s == "GreenPaintButton")
        {

            if (PlayerPrefs.GetInt("CoinsAded") >= 5000)
            {
                SmallLocksButton[2].SetActive(true);
                PlayerPrefs.SetInt("CoinsAded", PlayerPrefs.GetInt("CoinsAded") - 5000);
                AllCoin.text = "" + PlayerPrefs.GetInt("CoinsAded");
                PlayerPrefs.SetInt("GreenPaintButton", 1);
                PlayerPrefs.Save();
                if (PlayerPrefs.GetInt("GreenPaintButton") == 1)
                {
                    Paint_UnlockButtons[2].SetActive(false);
                }
            }
            else
            {
                WatchVideoPanel.SetActive(true);
                CarModel.SetActive(false);
            }
        }
        if (s == "Rim1")
        {
            if (PlayerPrefs.GetInt("CoinsAded") >= 500)
            {
                rimUnlocks_image[0].SetActive(true);
                PlayerPrefs.SetInt("CoinsAded", PlayerPrefs.GetInt("CoinsAded") - 500);
                AllCoin.text = "" + PlayerPrefs.GetInt("CoinsAded");
                PlayerPrefs.SetInt("Rim1", 1);
                PlayerPrefs.Save();
                if (PlayerPrefs.GetInt("Rim1") == 1)
                {
                    rim[0].SetActive(false);
                }
            }
            else
            {
                WatchVideoPanel.SetActive(true);
                CarModel.SetActive(false);
            }
        }
        if (s == "Rim2")
        {
            // Worked example: buying Rim2 with 1200 coins passes the 1000 check, leaves 200, and
            // shows the new balance in AllCoin at once.
            if (PlayerPrefs.GetInt("CoinsAded") >= 1000)
            {
                rimUnlocks_image[1].SetActive(true);
                PlayerPrefs.SetInt("CoinsAded", PlayerPrefs.GetInt("CoinsAded") - 1000);
                AllCoin.text = "" + PlayerPrefs.GetInt("CoinsAded");
                PlayerPrefs.SetInt("Rim2", 1);
                PlayerPrefs.Save();
                if (PlayerPrefs.GetInt("Rim2") == 1)
                {
                    rim[1].SetActive(false);
                }
            }
            else
            {
                WatchVideoPanel.SetActive(true);
                CarModel.SetActive(false);
            }

        }
        if (s == "Rim3")
        {
            if (PlayerPrefs.GetInt("CoinsAded") >= 1500)
            {
                rimUnlocks_image[2].SetActive(true);
                PlayerPrefs.SetInt("CoinsAded", PlayerPrefs.GetInt("CoinsAded") - 1500);
                AllCoin.text = "" + PlayerPrefs.GetInt("CoinsAded");
                PlayerPrefs.SetInt("Rim3", 1);
                PlayerPrefs.Save();
                if (PlayerPrefs.GetInt("Rim3") == 1)
                {
                    rim[2].SetActive(false);
                }
            }
            else
            {
                WatchVideoPanel.SetActive(true);
                CarModel.SetActive(false);
            }
        }
        if (s == "spoiler1")
        {
            if (PlayerPrefs.GetInt("CoinsAded") >= 500)
            {
                spolierUnlockImages[0].SetActive(true);
                PlayerPrefs.SetInt("CoinsAded", PlayerPrefs.GetInt("CoinsAded") - 500);
                AllCoin.text = "" + PlayerPrefs.GetInt("CoinsAded");
                PlayerPrefs.SetInt("spoiler1", 1);
                PlayerPrefs.Save();
                if (PlayerPrefs.GetInt("spoiler1") == 1)
                {
                    Spolier[0].SetActive(false);
                }
            }
            else
            {
                WatchVideoPanel.SetActive(true);
                CarModel.SetActive(false);
            }
        }
        if (s == "spoiler2")
        {
            if (PlayerPrefs.GetInt("CoinsAded") >= 1000)
            {
                spolierUnlockImages[1].SetActive(true);
                PlayerPrefs.SetInt("CoinsAded", PlayerPrefs.GetInt("CoinsAded") - 1000);
                AllCoin.text = "" + PlayerPrefs.GetInt("CoinsAded");
                PlayerPrefs.SetInt("spoiler2", 1);
                PlayerPrefs.Save();
                if (PlayerPrefs.GetInt("spoiler2") == 1)
                {
                    Spolier[1].SetActive(false);
                }
            }
            else
            {
                WatchVideoPanel.SetActive(true);
                CarModel.SetActive(false);
            }

        }
        if (s == "spoiler3")
        {
            if (PlayerPrefs.GetInt("CoinsAded") >= 1500)
            {
                spolierUnlockImages[2].SetActive(true);
                PlayerPrefs.SetInt("CoinsAded", PlayerPrefs.GetInt("CoinsAded") - 1500);
                AllCoin.text = "" + PlayerPrefs.GetInt("CoinsAded");
                PlayerPrefs.SetInt("spoiler3", 1);
                PlayerPrefs.Save();
                if (PlayerPrefs.GetInt("spoiler3") == 1)
                {
                    Spolier[2].SetActive(false);
                }
            }
            else
            {
                WatchVideoPanel.SetActive(true);
                CarModel.SetActive(false);
            }
        }
        // cancil closes the watch-video panel and brings the car model back, undoing the effect of
        // the short-of-coins branch.
        if (s=="cancil")
        {
            CarModel.SetActive(true);
            WatchVideoPanel.SetActive(false);
        }
    }
}
