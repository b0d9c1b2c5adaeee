// Stand-ins for the ad SDKs (Google Mobile Ads, Vungle, AppLovin, Chartboost): not the ad services. An ad loads at
// once; showing one prints it and closes it; a rewarded video is watched to the end. The noFill and skipVideo statics
// let a test make an ad not ready or a video not completed.
using System;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public enum AdPosition { Top, Bottom }

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView
	{
		readonly string adUnitId;
		public event EventHandler<EventArgs> OnAdClosed;

		public BannerView(string adUnitId, AdSize size, AdPosition position) { this.adUnitId = adUnitId; }
		public void LoadAd(AdRequest request) { }
		public void Show() { Console.WriteLine("[AdMob] banner " + adUnitId + " shown"); }
		public void Hide() { Console.WriteLine("[AdMob] banner " + adUnitId + " hidden"); }
		public void Destroy() { }
	}

	public class InterstitialAd
	{
		public static bool noFill;
		readonly string adUnitId;
		bool loaded;
		public event EventHandler<EventArgs> OnAdClosed;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
		public void LoadAd(AdRequest request) { loaded = !noFill; }
		public bool IsLoaded() { return loaded; }

		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			Console.WriteLine("[AdMob] interstitial " + adUnitId + " shown and closed");
			if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
		}
	}
}

public class AdFinishedEventArgs
{
	public double TimeWatched, TotalDuration;
	public bool WasCallToActionClicked, IsCompletedView;
}

public static class Vungle
{
	public static bool noFill, skipVideo;
	public static Action<AdFinishedEventArgs> onAdFinishedEvent;
	public static Action onAdStartedEvent;
	public static Action<bool> adPlayableEvent;
	public static Action<string> onLogEvent;

	public static void init(string androidAppId, string iosAppId, string windowsAppId)
	{
		if (onLogEvent != null) onLogEvent("init " + androidAppId);
		if (adPlayableEvent != null) adPlayableEvent(isAdvertAvailable());
	}

	public static bool isAdvertAvailable() { return !noFill; }

	public static void playAd(bool incentivized, string user, int orientation)
	{
		Console.WriteLine("[Vungle] " + (incentivized ? "rewarded video" : "interstitial") + " shown and closed");
		if (onAdStartedEvent != null) onAdStartedEvent();
		var completed = !skipVideo;
		if (onAdFinishedEvent != null)
			onAdFinishedEvent(new AdFinishedEventArgs { TimeWatched = completed ? 30 : 5, TotalDuration = 30, IsCompletedView = completed });
	}
}

public static class AppLovin
{
	public static void InitializeSdk() { Console.WriteLine("[AppLovin] SDK initialized"); }
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation();
	}

	public static class Chartboost
	{
		public static bool noFill;
		static bool cached;

		public static void CreateWithAppId(string appId, string appSignature) { Console.WriteLine("[Chartboost] started " + appId); }
		public static void cacheInterstitial(CBLocation location) { cached = !noFill; }
		public static bool hasInterstitial(CBLocation location) { return cached; }

		public static void showInterstitial(CBLocation location)
		{
			if (!cached) return;
			cached = false;
			Console.WriteLine("[Chartboost] interstitial shown and closed");
		}
	}
}
