/*
 * Runs the player car's level outcome from physics contacts. Coins add 10 to a static total saved
 * in PlayerPrefs, and lift triggers pause the car controller for two seconds. A Clear trigger
 * saves the level unlock and shows the clear screen after 2.5 s, while any Demage collision shows
 * the failed screen after 1 s. Both outcomes freeze the rigidbody, turn on an analytics object and
 * remove banners. They then deactivate the car and either show adPanel when offline or request a
 * medium banner.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using UnityEngine.Advertisements;

public class Tranparency_controller : MonoBehaviour
{
    public GameObject Coin_sound;


    /// <summary>
    /// Static, so the total carries over between scene loads within one session; each coin adds 10,
    /// so three coins give 30.
    /// </summary>
    public static int Coins_Cash;
    public GameObject show_Text;

    public GameObject ClearLevel;
    public GameObject ScoreCounter_;
    public GameObject LevelFailed;
    public GameObject Clear_text;
    public GameObject Failed_sound;
    public GameObject ClearLvl_Sound;
    public GameObject hitSound;
    public GameObject adPanel;
    public Material Car_Color;
    public static int TotalCash_counter;



    public Color red;
    public Color green;
    public Color yellow;
    public Color blue;
    Color orgcolor;

    public Text myCollisionText;
    /// <summary>
    /// Only changed on Demage collisions, and the first such hit already starts the fail sequence.
    /// </summary>
    public int Hits = 0;
    /// <summary>
    /// Indexed by MainMenuController.lvl_counter, so this array and failedAnalytics need an entry
    /// for every level index in use.
    /// </summary>
    public GameObject[] completeAnalytics;
    public GameObject[] failedAnalytics;

    public GameObject RatePanel;


    // Start is called before the first frame update
    void Start()
    {
        LevelFailed.SetActive(false);
        ClearLevel.SetActive(false);
        ScoreCounter_.SetActive(false);
        Clear_text.SetActive(false);
    }

    void OnTriggerEnter(Collider hit)
    {
        if (hit.gameObject.tag == "Transparent")
        {
            // Renderer.material gives this renderer its own material instance, so only the touched
            // object turns additive until OnTriggerExit restores Mobile/Diffuse.
            hit.GetComponent<Renderer>().material.shader = Shader.Find("Particles/Additive");
           }

        if (hit.gameObject.tag == "Coin")
        {
            GameController.Cash_Dsiplay = true;
            show_Text.SetActive(true);
            Coins_Cash += 10;
            PlayerPrefs.SetInt("singleCoin", Coins_Cash);
            
                PlayerPrefs.Save();

            Coin_sound.GetComponent<AudioSource>().Play();
            Destroy(hit.gameObject);
        }



        if (hit.gameObject.tag == "Lift")
        {
            hit.gameObject.GetComponent<Animator>().enabled = true;
            GetComponent<Rigidbody>().isKinematic = true;
            GetComponent<Rigidbody>().isKinematic = false;
            // The car controller stays off while the lift's Animator runs, and carControllerActive
            // turns it back on after two seconds.
            GetComponent<RCC_CarControllerV3>().enabled = false;
            StartCoroutine(carControllerActive());
        }

        if (hit.gameObject.tag == "Clear")
        {
           

            ClearLvl_Sound.GetComponent<AudioSource>().Play();
            GetComponent<Rigidbody>().isKinematic = true;
            GetComponent<AudioSource>().Stop();
            Clear_text.SetActive(true);
            
            StartCoroutine(Clear_Level());
            completeAnalytics[MainMenuController.lvl_counter].SetActive(true);
            // The null-conditional call skips banner removal when no ad script instance exists.
            GoogleMobileAdsDemoScript.instance?.RemoveAllBanner();
        }

    }

     void OnTriggerExit(Collider hit)
    {
        

        if (hit.gameObject.tag == "Transparent")
        {
            hit.GetComponent<Renderer>().material.shader = Shader.Find("Mobile/Diffuse");
        }


    }

    void OnCollisionEnter(Collision collision)

    {
        if (collision.gameObject.tag == "Demage")
        {
            
            
                Hits++;

                myCollisionText.text = "Hit : " + Hits + "/ 2";

                Handheld.Vibrate();

                collision.gameObject.GetComponent<Renderer>().material.shader = Shader.Find("Particles/Additive");

            
            hitSound.GetComponent<AudioSource>().Play();
            GetComponent<Rigidbody>().isKinematic = true;
           
              StartCoroutine(FailedActive());
            
            failedAnalytics[MainMenuController.lvl_counter].SetActive(true);
            GoogleMobileAdsDemoScript.instance?.RemoveAllBanner();
        }


       
      
    }

   
   

  
   
    IEnumerator carControllerActive()
    {
        yield return new WaitForSeconds(2);
        GetComponent<RCC_CarControllerV3>().enabled = true;
    }

     /// <summary>
     /// Deactivating this object ends its coroutines, but no yield follows, so the ad step below
     /// still runs in this resumption.
     /// </summary>
     IEnumerator FailedActive()
    {
        yield return new WaitForSeconds(1);
        LevelFailed.SetActive(true);
        gameObject.SetActive(false);

        
        
               if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            adPanel.SetActive(true);
        }

                    else

               {
                    GoogleMobileAdsDemoScript.instance?.RequestMediumBanner();
               }
         

        

    }

     IEnumerator Clear_Level()
    {
        // Saved before the wait, so the unlock holds even if the object is deactivated during the
        // delay; for example, lvl_counter 2 writes unlock2 = 1.
        PlayerPrefs.SetInt("unlock" + MainMenuController.lvl_counter, 1);
                   PlayerPrefs.Save();
        yield return new WaitForSeconds(2.5f);
        ClearLevel.SetActive(true);
        ScoreCounter_.SetActive(true);
        ClearLvl_Sound.GetComponent<AudioSource>().Stop();
        gameObject.SetActive(false);

       

        // The rate panel appears only after clearing the level whose counter is 4.
        if (MainMenuController.lvl_counter == 4)
        {
            RatePanel.SetActive(true);



        }

        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            adPanel.SetActive(true);
        }

        else

        {
            GoogleMobileAdsDemoScript.instance?.RequestMediumBanner();
        }

        


    }
}
