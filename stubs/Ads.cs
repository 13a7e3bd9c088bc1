// Stand-ins for the Google Mobile Ads and Unity Ads services, which these machines lack: an ad
// loads at once, shows once and stays shown until the user closes it in the next frame, and each
// step is printed and recorded in Engine.Log.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class Reward : EventArgs
    {
        public string Type;
        public double Amount;
    }

    public class InterstitialAd
    {
        bool loaded;
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request)
        {
            UnityEngine.Engine.Record("admob: LoadAd");
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            UnityEngine.Engine.Record("admob: Show");
            loaded = false;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            UnityEngine.Engine.nextFrame.Add(() => OnAdClosed?.Invoke(this, EventArgs.Empty));
        }

        public void Destroy()
        {
            UnityEngine.Engine.Record("admob: Destroy");
            loaded = false;
        }
    }

    public class BannerView { }
    public class NativeExpressAdView { }
    public class RewardBasedVideoAd { }
}

namespace GoogleMobileAds.Common
{
    // Only named by the scripts' usings; a namespace is only seen through the types it holds.
    internal class Empty { }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show() { Engine.Record("unity ads: Show"); }
    }
}
