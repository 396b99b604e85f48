/*
 * Sets up and drives the in-level UI of a driving game. Start reads the static level counter and
 * wheel flags from MainMenuController, turns on the matching level object, ground texture and rim
 * textures, and requests ads. OnClick_Button is the one entry point for UI buttons: a string names
 * the action, and each matching branch reloads or leaves the scene, toggles panels, switches RCC
 * steering mode or stores a flag in PlayerPrefs. The flags "rated" and "control" keep the rate
 * panel and controller tutorial hidden across runs.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
  public Texture[] Ground_textures;
  public Texture[] RimsTextures;
  public Renderer rend;
  public Renderer[] WheelsModel;
  public int lvl_textures;
  public Text Score;
  public Text lvl_nO;
  public GameObject[] lvls;
  public GameObject loading;
  public GameObject Pause_Level;
  public GameObject CarHorn;
  public GameObject Car_controller;
  public GameObject btn_click;
  public GameObject RateUSPanel;
  public GameObject Taturial;
  public GameObject CheckImage;
  public GameObject ControllerTaturial;
  public static bool Cash_Dsiplay;
  public int lvl;

  private void Start()
  {
    if (PlayerPrefs.GetInt("rated") == 1)
      this.RateUSPanel.SetActive(false);
    // lvl_counter is zero-based, so it indexes lvls directly and shows one more in the label;
    // counter 0 shows "Level  1".
    this.lvls[MainMenuController.lvl_counter].SetActive(true);
    if (PlayerPrefs.GetInt("control") == 1)
      this.ControllerTaturial.SetActive(false);
    this.lvl_nO.text = " Level  " + (MainMenuController.lvl_counter + 1);
    this.Car_controller.SetActive(false);
    this.Pause_Level.SetActive(false);
    this.loading.SetActive(false);
    GameController.Cash_Dsiplay = true;
    // Ground textures repeat every four levels: counter 5 gets texture 1, as 5 % 4 = 1. A counter
    // above 11 leaves the material's texture unchanged.
    if (MainMenuController.lvl_counter == 0)
      this.rend.material.mainTexture = this.Ground_textures[0];
    if (MainMenuController.lvl_counter == 1)
      this.rend.material.mainTexture = this.Ground_textures[1];
    if (MainMenuController.lvl_counter == 2)
      this.rend.material.mainTexture = this.Ground_textures[2];
    if (MainMenuController.lvl_counter == 3)
      this.rend.material.mainTexture = this.Ground_textures[3];
    if (MainMenuController.lvl_counter == 4)
      this.rend.material.mainTexture = this.Ground_textures[0];
    if (MainMenuController.lvl_counter == 5)
      this.rend.material.mainTexture = this.Ground_textures[1];
    if (MainMenuController.lvl_counter == 6)
      this.rend.material.mainTexture = this.Ground_textures[2];
    if (MainMenuController.lvl_counter == 7)
      this.rend.material.mainTexture = this.Ground_textures[3];
    if (MainMenuController.lvl_counter == 8)
      this.rend.material.mainTexture = this.Ground_textures[0];
    if (MainMenuController.lvl_counter == 9)
      this.rend.material.mainTexture = this.Ground_textures[1];
    if (MainMenuController.lvl_counter == 10)
      this.rend.material.mainTexture = this.Ground_textures[2];
    if (MainMenuController.lvl_counter == 11)
      this.rend.material.mainTexture = this.Ground_textures[3];
    // The three checks run in order, so if several wheel flags are set the last true one decides
    // the rims; the first four WheelsModel entries are set.
    if (MainMenuController.wheel1)
    {
      for (int index = 0; index < 4; ++index)
        this.WheelsModel[index].material.mainTexture = this.RimsTextures[0];
    }
    if (MainMenuController.wheel2)
    {
      for (int index = 0; index < 4; ++index)
        this.WheelsModel[index].material.mainTexture = this.RimsTextures[1];
    }
    if (MainMenuController.wheel3)
    {
      for (int index = 0; index < 4; ++index)
        this.WheelsModel[index].material.mainTexture = this.RimsTextures[2];
    }
    GoogleMobileAdsDemoScript.instance?.RequestSmallBanner();
    // Levels with counter 0 and 1 get only the banner; from counter 2 on, a Unity ad is shown if
    // ready, else the interstitial.
    if (MainMenuController.lvl_counter <= 1)
      return;
    if (Advertisement.IsReady())
      Advertisement.Show();
    else
      GoogleMobileAdsDemoScript.instance?.ShowInterstitial();
  }

  /// <summary>
  /// Each branch is a separate if, so a string matches at most one action; an unknown string only
  /// plays the click sound.
  /// </summary>
  public void OnClick_Button(string s)
  {
    this.btn_click.GetComponent<AudioSource>().Play();
    if (s == "reply")
    {
      Application.LoadLevel(Application.loadedLevel);
      GoogleMobileAdsDemoScript.instance?.RemoveAllBanner();
    }
    if (s == "Pause")
    {
      this.Pause_Level.SetActive(true);
      if (Advertisement.IsReady())
        Advertisement.Show();
      else
        GoogleMobileAdsDemoScript.instance?.ShowInterstitial();
    }
    if (s == "resume")
    {
      this.Pause_Level.SetActive(false);
      GoogleMobileAdsDemoScript.instance?.RemoveAllBanner();
    }
    // The counter is raised before the reload, so the reloaded scene's Start sets up the next
    // level.
    if (s == "Next")
    {
      ++MainMenuController.lvl_counter;
      this.loading.SetActive(true);
      Application.LoadLevel(Application.loadedLevel);
      GoogleMobileAdsDemoScript.instance?.RemoveAllBanner();
    }
    if (s == "menu")
    {
      Application.LoadLevel(0);
      GoogleMobileAdsDemoScript.instance?.RemoveAllBanner();
    }
    if (s == "Rate")
    {
      Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app.main");
      this.RateUSPanel.SetActive(false);
      PlayerPrefs.SetInt("rated", 1);
      PlayerPrefs.Save();
    }
    if (s == "no")
      this.RateUSPanel.SetActive(false);
    // The three steering choices set the two RCC flags so at most one of steering wheel or
    // accelerometer is on; with both off, steering comes from the buttons.
    if (s == "steering")
    {
      RCC_Settings.Instance.useSteeringWheelForSteering = true;
      RCC_Settings.Instance.useAccelerometerForSteering = false;
      this.Car_controller.SetActive(false);
    }
    if (s == "tilt")
    {
      this.Car_controller.SetActive(false);
      RCC_Settings.Instance.useAccelerometerForSteering = true;
      RCC_Settings.Instance.useSteeringWheelForSteering = false;
    }
    if (s == "LftRigjtBtns")
    {
      this.Car_controller.SetActive(false);
      RCC_Settings.Instance.useAccelerometerForSteering = false;
      RCC_Settings.Instance.useSteeringWheelForSteering = false;
    }
    // Stores "control" = 1 so Start hides the controller tutorial next time.
    if (s == "control")
    {
      this.Car_controller.SetActive(true);
      this.ControllerTaturial.SetActive(false);
      PlayerPrefs.SetInt("control", 1);
      PlayerPrefs.Save();
    }
    if (s == "bottleShoot")
      Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app.second");
    if (s == "Prisoner")
      Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app.third");
    if (!(s == "Sniper"))
      return;
    Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app.fourth");
  }

  public void Horn() => this.CarHorn.GetComponent<AudioSource>().Play();
}
