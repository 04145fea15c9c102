/*
 * Static helpers that start ad sessions, show, hide or cache banners and interstitials from
 * several ad SDKs, and open exit, rating and store screens. InitializAds, on Android only, starts
 * text-to-speech, starts the Leadbolt session and caches its "inapp" module, then starts
 * Chartboost. StartSessionLeadbolt repeats the last three steps without the platform check.
 * LoadAdnetwork switches between Leadbolt and AdMob interstitials, using a PlayerPrefs flag that
 * persists across runs.
 */
using UnityEngine;
using ChartboostSDK;
using AppTrackerUnitySDK;

public class AdsTest {

	public static string UnityAdsId = string.Empty;
	public static string LeadboltAppID ="YOUR_LEADBOLT_APP_ID"; 
	public static string FlurryAnalyticsID = string.Empty;
	public static string AdColonyAppID = string.Empty; 
	public static string AdColonyAppVersion = "version:1.0,store:google";
	public static string AdColonyZoneID = string.Empty; 
	public static string AdTapsyID = string.Empty;
	public static string _AppName = "Weapon Simulator Original";
	public static string _AppPackage = "com.dorvadex.weapon.simulator.original";
	public static string _Email = string.Empty;
	public static string _Build_Version = "1,1.0";
	
	public static void InitializAds()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			EtceteraAndroid.initTTS();
			AppTrackerAndroid.startSession(LeadboltAppID);
			AppTrackerAndroid.loadModuleToCache("inapp");
			
			CBExternal.init();
		}
	
	}
	public static void StartSessionLeadbolt()
	{
		AppTrackerAndroid.startSession(LeadboltAppID);
		AppTrackerAndroid.loadModuleToCache("inapp");
		
		CBExternal.init();
	}
	
	

	public static void _ShowAdMobBanner() 
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.Universal_SmartBanner,AdmobAd.AdLayout.Bottom_Centered);
			AdmobAd.Instance().ShowBannerAd();
		}
	}
	
	/// <summary>
	/// A true isHidden hides the banner and false shows it again, so one bool controls visibility.
	/// </summary>
	public static void _HideAdMobBanner(bool isHidden) 
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			if(isHidden)
			{
				AdmobAd.Instance().HideBannerAd();	
			}
			else
			{
				AdmobAd.Instance().ShowBannerAd();	
			}
		}
		
	}

	/// <summary>
	/// Unlike the banner helpers, this has no Android check.
	/// </summary>
	public static void _ShowAdmobIntertitial()
	{
		AdmobAd.Instance().LoadInterstitialAd(false);
	}
	public static void _ShowChartboostIntertitial()
	{
		CBExternal.showInterstitial(CBLocation.Default);
	}
	/// <summary>
	/// Uses the same "inapp" module name that the session helpers cache.
	/// </summary>
	public static void _ShowLeadboltIntertestial()
	{
		AppTrackerUnitySDK.AppTrackerAndroid.loadModule("inapp");
	}
	
	public static void _LoadChartboostGameOver()
	{
		CBExternal.cacheInterstitial(CBLocation.Default);	
	}
	public static void LoadLeadbolt()
	{
		AppTrackerAndroid.startSession(LeadboltAppID);
		AppTrackerAndroid.loadModuleToCache("inapp");	
	}
	
	/// <summary>
	/// If "Adflag" is 0, or was never set (GetInt then returns 0), the flag becomes 1 and Leadbolt
	/// is used. On the next call it reads 1, so AdMob loads and the flag returns to 0. Any other
	/// stored value does nothing.
	/// </summary>
	public static void LoadAdnetwork()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			if(PlayerPrefs.GetInt("Adflag") == 0)
			{
				PlayerPrefs.SetInt("Adflag",1);
				_ShowLeadboltIntertestial();
			} 
			else if(PlayerPrefs.GetInt("Adflag") == 1)
			{
				AdmobAd.Instance().LoadInterstitialAd(false);
				PlayerPrefs.SetInt("Adflag",0);
			}
		}
	}
	
	public static void ExitDialog()
	{
		EtceteraAndroid.showAlert("Alert","Are You Sure You Want to Exit?","Yes","Not Now");
	}
	
	public static void MoreApps()
	{
		Application.OpenURL("market://search?q=pub:Dorvadex");
	}
	public static void RateUs()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			Application.OpenURL("market://details?id="+_AppPackage);
		}
	}
	/// <summary>
	/// Same as LoadLeadbolt except for this Android check.
	/// </summary>
	public static void LoadLeadBolt()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			AppTrackerAndroid.startSession(LeadboltAppID);
			AppTrackerAndroid.loadModuleToCache("inapp");	
		}
	}
	
}
