/*
 * Sets up and shows ads for the game and moves on from the first scene. Start schedules a load of
 * the MainMenu scene one second later. When the saved ADSUNLOCK value is 0, which is also what
 * PlayerPrefs returns for a missing key, Start records this object in the static instance, starts
 * AdMob and Unity Ads, and requests a top banner and an interstitial. The rewarded-video singleton
 * is wired to logging handlers and requested in every case. The banner requests and the
 * interstitial show paths re-check ADSUNLOCK before acting, while the rewarded-video calls do not.
 */
using UnityEngine;
using System.Collections;

using GoogleMobileAds.Api;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public static int AdsCounter = 0;
    public static int loadingAdsCounter = 0;
    public static bool videoFinishedForCoins = false;
    /// <summary>
    /// Static flags that outlive scene loads; Start sets easy to true each time this script starts.
    /// </summary>
    public static bool easy = false, medium = false, hard = false;
    /// <summary>
    /// Written only through the OutputMessage setter, which exposes no getter.
    /// </summary>
    private static string outputMessage = string.Empty;
    public Slider sl;

    float x;
    public Text texxt;

    private string appId = "YOUR_ADMOB_APP_ID";

    private string BannerId = "YOUR_BANNER_AD_UNIT_ID";

    private string InterstitialId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

    private string RewardedVideoId = "YOUR_REWARDED_VIDEO_AD_UNIT_ID";

    private string UnityId = "YOUR_UNITY_ADS_GAME_ID";


    private BannerView bannerView;
    public InterstitialAd interstitial;
    private RewardBasedVideoAd rewardBasedVideo;

    private float deltaTime = 0.0f;

    /// <summary>
    /// Assigned only inside the ADSUNLOCK check in Start, so in a run where that value is nonzero
    /// this script never sets it; MainMenuController tests it before calling RemoveAllBanner.
    /// </summary>
    public static GoogleMobileAdsDemoScript instance;
    public static string OutputMessage
    {
        set { outputMessage = value; }
    }
    public void Start()
    {
        easy = true;
        // Start finishes synchronously before the coroutine resumes, so all the ad setup below is
        // done before MainMenu loads one second later.
        StartCoroutine(LoadScene());
        print("easy in loading"+easy);
       x = 0;
        if (PlayerPrefs.GetInt("ADSUNLOCK")==0)
        {
            instance = this;
            MobileAds.Initialize(appId);
            this.RequestSmallBanner();
            this.RequestInterstitial();
            // The second argument turns on Unity Ads test mode.
            Advertisement.Initialize(UnityId, true);
        }
        // The library's shared rewarded-video object is wired and requested outside the ADSUNLOCK
        // check, so rewarded videos still load for players with ads unlocked.
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
        rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;
        RequestRewardBasedVideo();
    }

    IEnumerator LoadScene()
    {
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene("MainMenu");
    }


    /// <summary>
    /// Every load call in this script uses a fresh default request with no extra options.
    /// </summary>
    private AdRequest CreateAdRequest()
    {
        return new AdRequest.Builder().Build();
    }



    /// <summary>
    /// Replaces any current banner with a medium rectangle at the bottom right. The old view is
    /// destroyed first because bannerView holds only one banner at a time.
    /// </summary>
    public void RequestMediumBanner()
    {
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {
            if (bannerView != null)
            {
                bannerView.Destroy();
                bannerView = null;
            }

            if (bannerView == null)
            {
                bannerView = new BannerView(BannerId, AdSize.MediumRectangle, AdPosition.BottomRight);

            }

            // Request a banner ad.
            bannerView.LoadAd(CreateAdRequest());
        }
    }

    /// <summary>
    /// Performs the same replacement as RequestMediumBanner, but with a standard banner at the top
    /// that is shown before its ad is requested.
    /// </summary>
    public void RequestSmallBanner()
    {
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {


            if (bannerView != null)
            {
                bannerView.Destroy();
                bannerView = null;
            }

            if (bannerView == null)
            {
                print("Null tha banner");
                bannerView = new BannerView(BannerId, AdSize.Banner, AdPosition.Top);
                bannerView.Show();
            }
            else
            {
                bannerView.Show();
                print("Null tha banner 2");
            }

            // Request a banner ad.
            bannerView.LoadAd(CreateAdRequest());
        }
    }
    /// <summary>
    /// Hides and destroys whatever bannerView holds; the menu calls this before a level scene
    /// loads.
    /// </summary>
    public void RemoveAllBanner()
    {
        bannerView.Hide();
        bannerView.Destroy();
        bannerView.Hide();
        bannerView.Destroy();
    }
    /// <summary>
    /// Each call discards the previous interstitial and starts loading a new one, so IsLoaded on
    /// the field reflects only the latest request.
    /// </summary>
    public void RequestInterstitial()
    {
        if (interstitial != null)
        {
            interstitial.Destroy();
        }
        interstitial = new InterstitialAd(InterstitialId);
        interstitial.LoadAd(CreateAdRequest());
    }
    public void RequestRewardBasedVideo()
    {
        rewardBasedVideo.LoadAd(CreateAdRequest(), RewardedVideoId);
    }
    /// <summary>
    /// After showing, the same interstitial is asked to load again so an ad can be ready next time.
    /// If nothing was loaded, the call only starts a load and shows nothing.
    /// </summary>
    public void ShowInterstitial()
    {
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {

            if (interstitial.IsLoaded())
            {
                interstitial.Show();
                interstitial.LoadAd(CreateAdRequest());
            }
            else
            {
                interstitial.LoadAd(CreateAdRequest());
            }
        }
    }
    /// <summary>
    /// Works like ShowInterstitial but without the ADSUNLOCK check, so it runs for every player. A
    /// new load is requested whether or not a video was shown.
    /// </summary>
    public void ShowRewardBasedVideo()
    {
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
            rewardBasedVideo.LoadAd(CreateAdRequest(), RewardedVideoId);
        }
        else
        {
            rewardBasedVideo.LoadAd(CreateAdRequest(), RewardedVideoId);
        }
    }
    /// <summary>
    /// Tries a ready Unity Ads placement first, then a loaded AdMob interstitial. When neither is
    /// ready, nothing is shown and a fresh interstitial is requested for the next call. pause and
    /// Losser use the same order.
    /// </summary>
    public void Winner()
    {
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {

            if (Advertisement.IsReady())
            {
                Advertisement.Show();

            }
            else if (interstitial.IsLoaded())
            {
                interstitial.Show();

            }
            else
            {
                RequestInterstitial();
            }
        }
    }

    public void pause()
    {
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {

            if (Advertisement.IsReady())
            {
                Advertisement.Show();

            }
            else if (interstitial.IsLoaded())
            {
                interstitial.Show();

            }
            else
            {
                RequestInterstitial();
            }
        }
    }
    public void Losser()
    {
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 0)
        {

            if (Advertisement.IsReady())
            {
                Advertisement.Show();

            }
            else if (interstitial.IsLoaded())
            {
                interstitial.Show();

            }
            else
            {
                RequestInterstitial();
            }
        }
    }
    /// <summary>
    /// The rewarded-video handlers only log; none of them grants coins or changes
    /// videoFinishedForCoins.
    /// </summary>
    public void HandleRewardBasedVideoLoaded(object sender, System.EventArgs args)
    {
        print("HandleRewardBasedVideoLoaded event received");
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print(
             "HandleRewardBasedVideoFailedToLoad event received with message: "
                             + args.Message);
    }

    public void HandleRewardBasedVideoOpened(object sender, System.EventArgs args)
    {
        print("HandleRewardBasedVideoOpened event received");
    }

    public void HandleRewardBasedVideoStarted(object sender, System.EventArgs args)
    {
        print("HandleRewardBasedVideoStarted event received");
    }

    public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
    {
        print("HandleRewardBasedVideoClosed event received");
    }

    /// <summary>
    /// Logs the reward amount and type carried by the library's Reward; for example, an amount of
    /// 10 prints 10 followed by the type string.
    /// </summary>
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        print(
            "HandleRewardBasedVideoRewarded event received for "
                        + amount.ToString() + " " + type);
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, System.EventArgs args)
    {
        print("HandleRewardBasedVideoLeftApplication event received");
    }
}
