// Stand-in for the AppLovin ad SDK, which cannot be had here: no network and no ad. Showing an
// interstitial prints a line and counts it, once the SDK is initialised and one is preloaded.
using System;

public static class AppLovin {
    public static string sdkKey;
    public static bool initialized;
    public static bool preloaded;
    public static int shown;

    public static void SetSdkKey(string key) => sdkKey = key;

    public static void InitializeSdk() => initialized = true;

    public static void PreloadInterstitial(string adUnityId) => preloaded = true;

    public static void ShowInterstitial() {
        if (!initialized || !preloaded) return;
        shown++;
        Console.WriteLine("[ad] interstitial shown (" + shown + ")");
    }
}
