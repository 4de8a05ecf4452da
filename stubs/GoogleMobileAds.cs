// Stand-in for the GoogleMobileAds plug-in, an ad service that is not rebuilt here: an ad loads at
// once and showing it shows nothing, which it says.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request) { loaded = request != null; }

        public void Show()
        {
            Debug.Log("[ads] interstitial " + adUnitId + (loaded ? " shown: the stand-in shows no ad" : " not loaded"));
        }
    }
}
