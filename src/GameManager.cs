/*
 * Keeps a lazily created single instance that saves and reads a material color string in
 * PlayerPrefs and reports whether any network is reachable.
 */
using UnityEngine;

public class GameManager
{
  private static GameManager instance;

  private GameManager()
  {
  }

  public static GameManager Instance
  {
    get
    {
      if (GameManager.instance == null)
        GameManager.instance = new GameManager();
      return GameManager.instance;
    }
  }

  public void SetMaterialColor(string _color)
  {
    PlayerPrefs.SetString("MaterialColor", _color);
    PlayerPrefs.Save();
  }

  public string GetMaterialColor() => PlayerPrefs.GetString("MaterialColor");

  public bool CheckInternetConnectivity()
  {
    // Any reachability other than NotReachable, carrier data or local network, counts as
    // connected.
    return Application.internetReachability != NetworkReachability.NotReachable;
  }
}
