using UnityEngine;


/// <summary>
/// Alternates between the Google interstitial and Unity Ads using a flag stored in PlayerPrefs.
/// </summary>
public class ADSRandom : MonoBehaviour {


    public static ADSRandom instance;
    public UnityAddFree Unityaddfree;
    public ADSManager AdsManager;
    public bool isChallanceMod;
    public int deneme;


    void Awake()
    {
        instance = this;

    }



    void Start()
    {
      
    }


    public void AdsRan()
    {


        // A missing key reads as 0, so the first call uses Google.
        if (PlayerPrefs.GetInt("AdsRann") == 0)
        {
            AdsManager.ShowInterstitial();
            // The next interstitial is requested when this one closes
            // (ADSManager.HandleInterstitialClosed), so the shown ad is not destroyed.
            PlayerPrefs.SetInt("AdsRann", 1);
            Debug.Log("Google reklam");
        }
        else if (PlayerPrefs.GetInt("AdsRann") == 1)
        {
            Unityaddfree.ShowUnityAds();
            PlayerPrefs.SetInt("AdsRann", 0);
            Debug.Log("UnityReklam");
        }
    }
}
