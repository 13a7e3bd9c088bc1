/*
 * Loads a Google Mobile Ads interstitial when the component starts and keeps one loaded.
 * RequestInterstitial destroys any previous ad, creates a new one, attaches the five interstitial
 * handlers and starts a load, and HandleInterstitialClosed calls it again after each showing.
 * ShowInterstitial displays the ad only once loading has finished; otherwise it just logs. The
 * handlers in the other regions only log what they receive, and Update keeps a smoothed frame time
 * in deltaTime.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using System;
using GoogleMobileAds.Common;

/// <summary>
/// Google Mobile Ads interstitial holder; the banner, native and reward fields and their handlers
/// are not wired up.
/// </summary>
public class ADSManager : MonoBehaviour {

    public static ADSManager instance;

    BannerView bannerView;
    /// <summary>
    /// The one interstitial this component owns; it is replaced, with the old one destroyed first,
    /// on every request, and stays null until Start has run.
    /// </summary>
    InterstitialAd interstitial;
    NativeExpressAdView nativeExpressAdView;
    RewardBasedVideoAd rewardBasedVideo;
    private static string outputMessage = string.Empty;

    //-----------------------Ozel-----------

    public static string OutputMessage
    {
        set { outputMessage = value; }
    }
    /// <summary>
    /// Exponentially smoothed frame time in seconds, updated once per frame by Update.
    /// </summary>
    private float deltaTime = 0.0f;


    /// <summary>
    /// Starts the first load as soon as the component starts, so an ad can be ready by the first
    /// ShowInterstitial call.
    /// </summary>
    public void Start()
    {
        RequestInterstitial();
    }

    public void Update()
    {
        // Moves the average 10% of the way toward the latest frame time: from 0.0 with 0.02 s
        // frames it reads 0.002, then 0.0038, and approaches 0.02 over a few dozen frames.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
    }

    //--------------------------------------

    AdRequest CreateAdRequest()
    {

        // Builds a request with nothing added to the builder; each load gets a fresh request
        // object.
        return new AdRequest.Builder()
            .Build();
    }




    /// <summary>
    /// Replaces the current interstitial with a new one and starts loading it; loading is
    /// asynchronous, so IsLoaded stays false until the SDK reports success through
    /// HandleInterstitialLoaded.
    /// </summary>
    public void RequestInterstitial()
            {

                string adUnitId = "ca-app-pub-0000000000000000/0000000000";
        
                // Destroys the previous ad before the field is overwritten so its resources are
                // released; on the first call the field is still null and this step is skipped.
                if (interstitial != null)
                {
                    interstitial.Destroy();
        
                }
        
                interstitial = new InterstitialAd(adUnitId);

                // Handlers are attached before LoadAd so that neither a load success nor a failure
                // is missed; each new ad object needs its own subscriptions.
                interstitial.OnAdLoaded += HandleInterstitialLoaded;
                interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
                interstitial.OnAdOpening += HandleInterstitialOpened;
                interstitial.OnAdClosed += HandleInterstitialClosed;
                interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;
               

                interstitial.LoadAd(CreateAdRequest());
               


        print("Request Tam Ekran Request Isleyir");
    }

    /// <summary>
    /// Shows the ad only once it has finished loading. A call before that, or after a failed load,
    /// just logs and does not queue a later show. It needs Start to have run first, since
    /// interstitial is null before then.
    /// </summary>
    public void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            Debug.Log("TamEkran  Acildi");
        }
        else
        {
            print("Interstitial is not ready yet");
        }
    }


    #region Banner callback handlers

    public void HandleAdLoaded(object sender, EventArgs args)
    {
        print("HandleAdLoaded event received");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleFailedToReceiveAd event received with message: " + args.Message);

    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        print("HandleAdOpened event received");
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        print("HandleAdLeftApplication event received");
    }

    #endregion

    #region Interstitial callback handlers

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        print("HandleInterstitialLoaded event received");
    }

    /// <summary>
    /// A failed load is only logged and no new request is made, so no interstitial is available
    /// until something calls RequestInterstitial again.
    /// </summary>
    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        print("HandleInterstitialOpened event received");
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        print("HandleInterstitialClosed event received");
        // Each loaded ad is shown only once, so the next Google turn needs a new one.
        RequestInterstitial();
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        print("HandleInterstitialLeftApplication event received");
    }

    #endregion


    #region NativeExpress callback handlers

    public void HandleNativeExpressAdLoaded(object sender, EventArgs args)
    {
        print("HandleNativeExpressAdAdLoaded event received");
    }

    
    public void HandleNativeExpresseAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleNativeExpressAdFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleNativeExpressAdOpened(object sender, EventArgs args)
    {
        print("HandleNativeExpressAdAdOpened event received");
    }

    public void HandleNativeExpressAdClosed(object sender, EventArgs args)
    {
        print("HandleNativeExpressAdAdClosed event received");
    }

    public void HandleNativeExpressAdLeftApplication(object sender, EventArgs args)
    {
        print("HandleNativeExpressAdAdLeftApplication event received");
    }

    #endregion


    #region RewardBsedVideo callback handlers

    public void HandleRewardBasedVideoLoaded(object sender, System.EventArgs args)
    {
        print("HandleRewardBasedVideoLoaded event received");
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print(
            "HandleRewardBasedVideoFailedToLoad event received with message: " + args.Message);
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
    /// Reads the reward type and amount from the SDK's Reward argument and logs them; an amount of
    /// 10 with type coins prints as "...received for 10 coins".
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

    #endregion
}
