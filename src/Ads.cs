/*
 * Initializes the AppLovin SDK at Awake and preloads an interstitial ad, which ShowAD then
 * displays on demand.
 */
using UnityEngine;

public class Ads : MonoBehaviour {

    void Awake()
    {
        AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");
        AppLovin.InitializeSdk();
        AppLovin.PreloadInterstitial(adUnityId:null);
    }

    public void ShowAD()
    {
        AppLovin.ShowInterstitial();
    }
}
