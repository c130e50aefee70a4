// Stand-in for the Amazon mobile ads plugin (EasyAmazonAdsManager, AmazonAdProperties,
// AmazonBannerSize, AmazonBannerPlacement): no ad network. Init answers at once; banner and
// interstitial loads answer on the manager object's next Update, as the native side would.
// State only: whether a banner shows, its size and place, and the shows/hides in Log.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum AmazonBannerSize { Auto, Size1024x50 = 5 }

public enum AmazonBannerPlacement { TopCenter = 1 }

public class AmazonAdProperties
{
	public string adType;
	public bool canExpand;
	public bool canPlayAudio;
	public bool canPlayVideo;
}

public class EasyAmazonAdsManager : MonoBehaviour
{
	public static event Action<string> onInit;
	public static event Action<string> onFailedToInit;
	public static event Action<AmazonAdProperties> onBannerLoaded;
	public static event Action<string, string> onBannerFailedToLoad;
	public static event Action onBannerExpanded;
	public static event Action onBannerCollapsed;
	public static event Action<AmazonAdProperties> onInterstitialLoaded;
	public static event Action<string, string> onInterstitialFailedToLoad;
	public static event Action onInterstitialDismissed;

	public static AmazonBannerSize bannerSize = AmazonBannerSize.Auto;
	public static AmazonBannerPlacement bannerPlacement = AmazonBannerPlacement.TopCenter;
	public static bool isBannerShowing { get; private set; }
	public static bool isInitialized { get; private set; }
	/// <summary>What was shown and hidden, e.g. "banner show Size1024x50 TopCenter", for tests.</summary>
	public static readonly List<string> Log = new List<string>();

	private static readonly Queue<Action> pending = new Queue<Action>();
	private static bool interstitialCached;

	public static void Init(string appId, AmazonBannerSize size, AmazonBannerPlacement placement, bool enableTesting, bool enableLogging)
	{
		bannerSize = size;
		bannerPlacement = placement;
		isInitialized = true;
		if (onInit != null) onInit("stand-in 1.0");
	}

	public static void ShowBanner()
	{
		if (!isInitialized)
		{
			pending.Enqueue(delegate { if (onBannerFailedToLoad != null) onBannerFailedToLoad("NO_INIT", "Init was not called"); });
			return;
		}
		isBannerShowing = true;
		Log.Add("banner show " + bannerSize + " " + bannerPlacement);
		pending.Enqueue(delegate { if (onBannerLoaded != null) onBannerLoaded(new AmazonAdProperties { adType = "banner" }); });
	}

	public static void HideBanner()
	{
		if (!isBannerShowing) return;
		isBannerShowing = false;
		Log.Add("banner hide");
	}

	public static void CacheInterstitial(bool showWhenLoaded)
	{
		if (!isInitialized) return;
		pending.Enqueue(delegate
		{
			interstitialCached = true;
			if (onInterstitialLoaded != null) onInterstitialLoaded(new AmazonAdProperties { adType = "interstitial", canPlayVideo = true });
			if (showWhenLoaded) ShowInterstitial(false);
		});
	}

	public static void ShowInterstitial(bool cacheNext)
	{
		if (!interstitialCached) return;
		interstitialCached = false;
		Log.Add("interstitial show");
		pending.Enqueue(delegate
		{
			if (onInterstitialDismissed != null) onInterstitialDismissed();
			if (cacheNext) CacheInterstitial(false);
		});
	}

	void Update()
	{
		int n = pending.Count;
		while (n-- > 0) pending.Dequeue()();
	}
}
