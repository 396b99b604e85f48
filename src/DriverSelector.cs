/*
 * Shows the driver panel until a button click hides it and stores "instructor" = 1, so later
 * starts keep it hidden.
 */
using UnityEngine;

public class DriverSelector : MonoBehaviour
{
  public GameObject driverPanel;

  private void Start()
  {
    if (PlayerPrefs.GetInt("instructor") == 1)
      this.driverPanel.SetActive(false);
    else
      this.driverPanel.SetActive(true);
  }

  public void Onclick_buttons()
  {
    this.driverPanel.SetActive(false);
    PlayerPrefs.SetInt("instructor", 1);
    PlayerPrefs.Save();
  }
}
