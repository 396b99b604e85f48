/*
 * Animates the end-of-level cash summary and banks the reward. Start credits the saved CoinsAded
 * balance once. Update then counts three displayed values up in sequence (earned cash, the fixed
 * level reward, then their total), shows the clear buttons and disables its own object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ScoreCountrer : MonoBehaviour {

    public Text EarnCash, LevelReward, TotalCash;
    public float EarnCashCounter, levelRewardCounter, totalCashCounter;
    public int LevelRewardFix;
    public int totalCash;
    public int Speed1,  Speed3;
    public bool Reward, Totalcahs;
    public GameObject Clear_Buttons;
    // Use this for initialization
    void Start () {

        Reward = false;
        Totalcahs = false;
        LevelRewardFix = 1000;
        // The displayed total is the level's Coins_Cash plus the fixed reward; for example, 250 +
        // 1000 = 1250.
        totalCash = Tranparency_controller.Coins_Cash+ LevelRewardFix;
        // The saved balance gains singleCoin plus LevelRewardFix once per Start, separately from
        // the Coins_Cash value that is displayed.
        PlayerPrefs.SetInt("CoinsAded", PlayerPrefs.GetInt("CoinsAded") + PlayerPrefs.GetInt("singleCoin")+LevelRewardFix);
        PlayerPrefs.Save();
    }

	// Update is called once per frame
	void Update () {
        // Each counter grows by its speed times the frame time and is clamped so it stops exactly
        // on target. With Speed1 = 500 and Coins_Cash = 250, this stage takes 0.5 seconds, and a
        // target of 0 finishes it at once.
        if (EarnCashCounter<Tranparency_controller.Coins_Cash)
        {
            EarnCashCounter += Speed1 * Time.deltaTime;
            EarnCashCounter = Mathf.Clamp(EarnCashCounter, 0, Tranparency_controller.Coins_Cash);
            EarnCash.text = "" + EarnCashCounter;

        }
        if (EarnCashCounter >= Tranparency_controller.Coins_Cash)
        {
            Reward = true;
        }
        if(Reward)
        if (levelRewardCounter<LevelRewardFix)
        {
                levelRewardCounter += Speed1 * Time.deltaTime;
                levelRewardCounter = Mathf.Clamp(levelRewardCounter, 0, LevelRewardFix);
                LevelReward.text = "" +levelRewardCounter;

            }
        if (levelRewardCounter >= LevelRewardFix)
        {
            Totalcahs = true;
        }
        if(Totalcahs)
        if (Totalcahs)
        if (totalCashCounter<totalCash )
        {
            totalCashCounter += Speed3 * Time.deltaTime;
            totalCashCounter = Mathf.Clamp(totalCashCounter, 0, totalCash);
                TotalCash.text = "" + totalCashCounter;

           
        }
            // Deactivating this object stops Update once all three counts are shown.
            if (totalCashCounter>= totalCash )
            {
                Clear_Buttons.SetActive(true);
                Totalcahs = false;
                Reward = false;
                this.gameObject.SetActive(false);
            }
    }
}
