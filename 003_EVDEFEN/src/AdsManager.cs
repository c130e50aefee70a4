/*
 * Wraps one EasyAmazonAdsManager component behind static calls for banner and interstitial ads.
 * Initialize leaves ads off when the stored "defGamePadda" position is positive on either axis.
 * Otherwise it finds or creates a persistent GameObject holding the component, subscribes the
 * static handlers below to its events and calls Init. bannerEnabled turns true only when OnInit
 * fires, and false on OnFailedToInit or DisableBanners; every public show, hide and interstitial
 * call returns early while it is false. isBannerLoading and isInterstitialReady are set and
 * cleared only by the load, fail and dismiss callbacks, and they gate repeated banner requests and
 * interstitial display.
 */
using System;
using UnityEngine;

public class AdsManager
{
	/// <summary>
	/// Also passed as the second argument to NativeAndroidSupport.GetName when the app id is built
	/// in Initialize.
	/// </summary>
	public const int bannerHeight = 50;
	public const int nguiStoreNormalOffsetB = -100;
	public const int nguiStoreBannerOffsetB = -135;
	public const int nguiStoreNormalOffsetT = -0;
	public const int nguiStoreBannerOffsetT = -35;

	/// <summary>
	/// Shared by all calls and all callbacks; nothing in this class resets these flags except the
	/// handlers and DisableBanners.
	/// </summary>
	private static bool bannerEnabled = false;
	private static bool isInterstitialReady = false;
	private static bool isBannerLoading = false;

	public static bool IsEnabled()
	{
		return bannerEnabled;
	}

	/// <summary>
	/// Reports a banner only when ads are enabled and the component's own isBannerShowing flag is
	/// set.
	/// </summary>
	public static bool IsAdsVisible()
	{
		if (!bannerEnabled) return false;
		return EasyAmazonAdsManager.isBannerShowing;
	}

	public static void Initialize()
	{
		// bannerEnabled only becomes true in OnInit, so this guard stops a second call made after
		// the component has reported a successful init.
		if (bannerEnabled)
		{
			if (A.Log) Debug.LogWarning("*\n---AdsManager.Banner Ads DOUBLE initialization!");
			return;
		}

		GameSettingsLocal gsl = new GameSettingsLocal();
		Vector2 pt = gsl.GetPosition("defGamePadda");
		if ((pt.x > 0) || (pt.y > 0))
		{
			if (A.Log) Debug.LogWarning("*\n---AdsManager.Banner Ads disabled by local position!");
			bannerEnabled = false;
		}
		else
		{
			// The component is looked up by GameObject name and reused if present, so a new one is
			// created only when none exists yet.
			if (getBannerReal() == null) createBannerReal();

			EasyAmazonAdsManager.onInit += OnInit;
			EasyAmazonAdsManager.onFailedToInit += OnFailedToInit;

			EasyAmazonAdsManager.onBannerLoaded += OnBannerLoaded;
			EasyAmazonAdsManager.onBannerFailedToLoad += OnBannerFailedToLoad;
			EasyAmazonAdsManager.onBannerExpanded += OnBannerExpanded;
			EasyAmazonAdsManager.onBannerCollapsed += OnBannerCollapsed;

			EasyAmazonAdsManager.onInterstitialLoaded += OnInterstitialLoaded;
			EasyAmazonAdsManager.onInterstitialFailedToLoad += OnInterstitialFailedToLoad;
			EasyAmazonAdsManager.onInterstitialDismissed += OnInterstitialDismissed;

			string appId = NativeAndroidSupport.GetName("as", bannerHeight).ToString();
			// The banner size and placement given here are replaced by the values ShowBannerReal
			// sets before each show.
			EasyAmazonAdsManager.Init(appId, AmazonBannerSize.Auto, AmazonBannerPlacement.TopCenter, false, false);
			
			// This normally logs false, because bannerEnabled is set later, when the asynchronous
			// OnInit callback arrives.
			if (A.Log) Debug.Log("AdsManager.Initialize bannerEnabled=" + bannerEnabled);

		}
	}

	public static void ResetVisibility()
	{
	}

	public static void DisableBanners()
	{
		// HideBanner runs before bannerEnabled is cleared because HideBanner returns early once
		// the flag is false.
		if (A.Log) Debug.Log("AdsManager.DisableBanners bannerEnabled=" + bannerEnabled);
			
		if (bannerEnabled)
		{
			HideBanner();
			bannerEnabled = false;
		}
	}

	public static void ShowBanner()
	{
		if (A.Log) Debug.Log("AdsManager.ShowBanner+ bannerEnabled=" + bannerEnabled);
			
		if (!bannerEnabled) return;
		ShowBannerReal();
	}

	public static void HideBanner()
	{
		if (A.Log) Debug.Log("AdsManager.HideBanner- bannerEnabled=" + bannerEnabled);

		if (!bannerEnabled) return;
		HideBannerReal();
	}

	// Interstial

	public static void GetInterstial()
	{
		// Only asks the component to cache an interstitial; the outcome arrives through
		// OnInterstitialLoaded or OnInterstitialFailedToLoad.
		if (!bannerEnabled) return;

		EasyAmazonAdsManager.CacheInterstitial(false);
	}

	public static void ShowInterstial()
	{
		// Without an enabled API and a cached interstitial this does nothing. After dismissal the
		// ready flag is cleared, so GetInterstial must run again before the next show.
		if (!bannerEnabled) return;
		
		if (isInterstitialReady)
		{
			EasyAmazonAdsManager.ShowInterstitial(true);
		}
	}
	
	private static void ShowBannerReal()
	{
		// A request stays pending until OnBannerLoaded or OnBannerFailedToLoad clears
		// isBannerLoading, and every ShowBanner call until then is ignored.
		if (isBannerLoading) return;

		if (A.Log) Debug.LogWarning("****** Show Banner in Show Banner  ***********");

		EasyAmazonAdsManager.bannerSize = AmazonBannerSize.Size1024x50;
		EasyAmazonAdsManager.bannerPlacement = AmazonBannerPlacement.TopCenter;
		EasyAmazonAdsManager.ShowBanner();

		isBannerLoading = true;
	}
	
	private static void HideBannerReal()
	{
		// Hides only when the component reports a showing banner, so hiding twice is harmless.
		if (EasyAmazonAdsManager.isBannerShowing)
		{
			EasyAmazonAdsManager.HideBanner();
			if (A.Log) Debug.LogWarning("****** Banner hide ***********");
		}
	}

	private static EasyAmazonAdsManager getBannerReal()
	{
		// Returns null when either the named GameObject or its component is missing.
		GameObject go = GameObject.Find("EasyAmazonAdsManager");
		if (go != null)
		{
			EasyAmazonAdsManager banner = go.GetComponent<EasyAmazonAdsManager>();
			if (banner != null) return banner;
		}
		return null;
	}

	private static EasyAmazonAdsManager createBannerReal()
	{
		GameObject go = new GameObject("EasyAmazonAdsManager");
		// DontDestroyOnLoad keeps the ad component and its event subscriptions alive across scene
		// loads.
		GameObject.DontDestroyOnLoad(go);
		EasyAmazonAdsManager banner = go.AddComponent("EasyAmazonAdsManager") as EasyAmazonAdsManager;
		return banner;
	}


	public static void OnInit(string version)
	{
		if (A.Log) Debug.LogWarning("********* Amazon Ads API ready: " + version);
		
		// This is the only place that enables ads, so all show calls are no-ops until the platform
		// confirms init.
		bannerEnabled = true;

		if (A.Log) Debug.Log("AdsManager.OnInit bannerEnabled=" + bannerEnabled);

	}
	public static void OnFailedToInit(string error)
	{
		if (A.Log) Debug.LogWarning("********** Amazon Ads API failed to initialise: " + error);
				
		bannerEnabled = false;

		if (A.Log) Debug.Log("AdsManager.OnInit bannerEnabled=" + bannerEnabled);

	}
	
	public static void OnBannerLoaded(AmazonAdProperties props)
	{
		if (A.Log) Debug.LogWarning("Banner successfully loaded\n" + "  adType: " + props.adType + "\n" + "  canExpand: " + props.canExpand + "\n" + "  canPlayAudio: " + props.canPlayAudio + "\n" + "  canPlayVideo: " + props.canPlayVideo + "\n");

		isBannerLoading = false;

	}
	
	public static void OnBannerFailedToLoad(String code, String msg)
	{
		if (A.Log) Debug.LogWarning("Banner failed to load: " + code + " " + msg);
		
		// Clearing the loading flag lets the next ShowBanner retry. bannerEnabled is left
		// unchanged, so a failed load does not turn ads off.
		isBannerLoading = false;

		HideBanner();

		if (A.Log) Debug.Log("AdsManager.OnBannerFailedToLoad - bannerEnabled=" + bannerEnabled);
		
	}
	
	public static void OnBannerExpanded()
	{
		if (A.Log) Debug.LogWarning("Banner expanded");

	}
	
	public static void OnBannerCollapsed()
	{
		if (A.Log) Debug.LogWarning("Banner collapsed");

	}

	public static void OnInterstitialFailedToLoad(String code, String msg)
	{
		isInterstitialReady = false;
		if (A.Log) Debug.LogWarning("Interstitial failed to load:: " + code + " " + msg);
	}
	
	public static void OnInterstitialLoaded(AmazonAdProperties props)
	{
		isInterstitialReady = true;
		if (A.Log) Debug.LogWarning("Interstitial successfully loaded\n" + "  adType: " + props.adType + "\n" + "  canExpand: " + props.canExpand + "\n" + "  canPlayAudio: " + props.canPlayAudio + "\n" + "  canPlayVideo: " + props.canPlayVideo + "\n");
	}
	
	public static void OnInterstitialDismissed()
	{
		// A dismissed interstitial is used up, so the flag drops until another one is cached.
		isInterstitialReady = false;
		if (A.Log) Debug.LogWarning("Interstitial dismissed");
	}

}
