// Stand-ins for the ad plug-ins (Chartboost, Leadbolt's AppTracker, AdMob) and the Android dialog
// plug-in (Etcetera): no ad network or dialog is reached; each call prints its class, method and arguments.
using System;

namespace ChartboostSDK
{
    /// <summary>
    /// Console-only imitations of the ad and dialog plug-in calls. They keep no state, so caching
    /// or loading an ad changes nothing: a later show call prints the same line whether or not
    /// anything was cached.
    /// </summary>
    public enum CBLocation { Default }

    public static class CBExternal
    {
        public static void init() => Console.WriteLine("CBExternal.init");
        public static void showInterstitial(CBLocation location) => Console.WriteLine("CBExternal.showInterstitial " + location);
        public static void cacheInterstitial(CBLocation location) => Console.WriteLine("CBExternal.cacheInterstitial " + location);
    }
}

namespace AppTrackerUnitySDK
{
    public static class AppTrackerAndroid
    {
        public static void startSession(string appId) => Console.WriteLine("AppTrackerAndroid.startSession " + appId);
        public static void loadModuleToCache(string placement) => Console.WriteLine("AppTrackerAndroid.loadModuleToCache " + placement);
        public static void loadModule(string placement) => Console.WriteLine("AppTrackerAndroid.loadModule " + placement);
    }
}

public static class EtceteraAndroid
{
    public static void initTTS() => Console.WriteLine("EtceteraAndroid.initTTS");
    public static void showAlert(string title, string message, string positiveButton, string negativeButton) =>
        Console.WriteLine($"EtceteraAndroid.showAlert {title} {message} {positiveButton} {negativeButton}");
}

public class AdmobAd
{
    public enum BannerAdType { Universal_SmartBanner }
    public enum AdLayout { Bottom_Centered }

    static readonly AdmobAd instance = new AdmobAd();
    public static AdmobAd Instance() => instance;
    public void LoadBannerAd(BannerAdType type, AdLayout layout) => Console.WriteLine($"AdmobAd.LoadBannerAd {type} {layout}");
    public void ShowBannerAd() => Console.WriteLine("AdmobAd.ShowBannerAd");
    public void HideBannerAd() => Console.WriteLine("AdmobAd.HideBannerAd");
    public void LoadInterstitialAd(bool isHidden) => Console.WriteLine("AdmobAd.LoadInterstitialAd " + isHidden);
}
