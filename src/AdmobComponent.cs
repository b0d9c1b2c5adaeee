/*
 * Wraps one bottom banner and one interstitial from Google Mobile Ads, and the constructor starts
 * loading both with a shared request. When a banner closes, it is destroyed and replaced by a
 * fresh banner that reuses the same handler and loads again. A closed interstitial reloads itself,
 * so one is normally ready for the next show.
 */
using GoogleMobileAds.Api;
using UnityEngine;

// this could be used for banner and intersitial which admob's ads are
public class AdmobComponent
{
	private BannerView bannerView;
	private InterstitialAd interstitialAd;
	public AdmobComponent(string appId, string bannerId, string interstitialId)
    {
		bannerView = new BannerView(bannerId, AdSize.Banner, AdPosition.Bottom);
		interstitialAd = new InterstitialAd(interstitialId);
		AdRequest request = new AdRequest.Builder().Build();
		// The handler is declared before it is assigned so the lambda can attach itself to each
		// replacement banner.
		System.EventHandler<System.EventArgs> onBannerClosed = null;
		onBannerClosed =
			(object sender, System.EventArgs e) =>
			{
				bannerView.Destroy();
				bannerView = new BannerView(bannerId, AdSize.Banner, AdPosition.Bottom);
				bannerView.OnAdClosed += onBannerClosed;
				bannerView.LoadAd(request);
			};
		bannerView.OnAdClosed += onBannerClosed;
		bannerView.LoadAd(request);
		interstitialAd.OnAdClosed += (object sender, System.EventArgs e) =>
		{
			interstitialAd.LoadAd(request);
		};
		interstitialAd.LoadAd(request);
	}

	public int ShowCount
    {
		get { return PlayerPrefs.GetInt("AdmobShowInterstitialCount", 0); }
        private set { PlayerPrefs.SetInt("AdmobShowInterstitialCount", value); }
    }

	public void ShowBanner()
    {
		bannerView.Show();
    }

	public void HideBanner()
    {
		bannerView.Hide();
    }

	public void ShowInterstitial()
    {
        if (interstitialAd.IsLoaded())
        {
			// The count is kept in PlayerPrefs, so it lasts across sessions, and it only grows
			// when a loaded ad is actually shown.
			ShowCount++;
            interstitialAd.Show();
        }
    }

	public bool AdsReady()
    {
        return interstitialAd.IsLoaded();
    }
}
