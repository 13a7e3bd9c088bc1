using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows a Unity Ads video; ADSRandom calls it on the turns that are not Google's.
/// </summary>
public class UnityAddFree : MonoBehaviour {

    public void ShowUnityAds()
    {
        Advertisement.Show();
    }
}
