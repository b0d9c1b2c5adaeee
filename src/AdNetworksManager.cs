/*
 * Keeps a single ad manager alive across scenes and routes banner, interstitial and rewarded-video
 * requests to Admob, Vungle and Chartboost wrappers. The wrappers are built from the current
 * config inside a coroutine that waits three seconds and first initializes AppLovin. Until that
 * coroutine finishes, the wrapper fields are null, so the banner calls and AdReady check for null
 * and return quietly. Interstitial requests must pass AdReady and the NoAds flag before any
 * network is tried.
 */
using System.Collections;
using UnityEngine;

public class AdNetworksManager : MonoBehaviour,IAdNetworkManager
{
	public static AdNetworksManager instance;

	[SerializeField]
	private AdsConfigResources config;

	private AdsConfig CurrentConfig
	{
		get { return config.CurrentConfig; }
	}

	private AdmobComponent admobComponent;
	private VungleComponent vungleComponent;
	private ChartBoostComponent chartBoostComponent;

	void Awake()
    {
        // The first instance survives scene loads; any later copy destroys itself, so only one set
        // of SDK wrappers is ever created.
        if (instance == null)
        {
			instance = this;
			DontDestroyOnLoad(gameObject);
			StartCoroutine(Init());
		}
        else {
			Destroy(gameObject);
        }
    }


	private IEnumerator Init()
    {
		// Every component field stays null for this delay, so calls made during it do nothing or
		// report not ready.
		yield return new WaitForSeconds(3f);
		AppLovin.InitializeSdk();
		admobComponent = new AdmobComponent(string.Empty, CurrentConfig.admobBannerId, CurrentConfig.admobInterstitialId);
		vungleComponent = new VungleComponent(CurrentConfig.vungleAppId);
		chartBoostComponent = new ChartBoostComponent(CurrentConfig.chartboostID, CurrentConfig.chartboostSignature);
    }

	public void HideBanner()
    {
        if (admobComponent != null)
            admobComponent.HideBanner();
    }

	public void ShowBanner()
    {
        if (NoAds)
            return;
        if (admobComponent == null)
            return;
		
        admobComponent.ShowBanner();
    }

	public void ShowInterstitial()
    {
        if (!AdReady())
            return;
        if (NoAds)
            return;

        // Each network is tried separately, so more than one can fire on the same call. With
        // GameOverCount 6 and ratios Vungle 3, Chartboost 4 and Admob 2, only Vungle and Admob are
        // asked to show, and only if they are ready.
        if (vungleComponent.AdsReady() && (Globals.instance.gamePlayData.GameOverCount % config.vungleRatio) == 0)
        {
            vungleComponent.ShowInterstitial();
        }

        if (chartBoostComponent.AdsReady() && (Globals.instance.gamePlayData.GameOverCount % config.chartboostRatio) == 0)
        {
            chartBoostComponent.ShowInterstitial();
        }

        if (admobComponent.AdsReady() && (Globals.instance.gamePlayData.GameOverCount % config.admobRatio) == 0)
        {
            admobComponent.ShowInterstitial();
        }

    }

	/// <summary>
	/// Rewarded video relies on Vungle alone, and vungleComponent is only set once Init finishes,
	/// so check RewardedVideoReady first.
	/// </summary>
	public void ShowRewardedVideo(System.Action<bool> onRewardVideoWatched)
    {
        vungleComponent.ShowRewardVideo(onRewardVideoWatched);
    }

	private bool NoAds
    {
		get { return Globals.instance.gamePlayData.NoAds; }
    }

	public bool AdReady()
    {
        Debug.LogFormat("AdmobNull:{0}", admobComponent == null);
		Debug.LogFormat("VungleNull:{0}", vungleComponent == null);
		Debug.LogFormat("ChartBoostNull:{0}", chartBoostComponent == null);

		Debug.LogFormat("AdmobNull:{0}", admobComponent);
		Debug.LogFormat("VungleNull:{0}", vungleComponent);
		Debug.LogFormat("ChartBoostNull:{0}", chartBoostComponent);
		// Returns false until all three wrappers exist, then true if any one of them has an ad
		// loaded.
		if (admobComponent == null || vungleComponent == null || chartBoostComponent == null)
			return false;
		return (admobComponent.AdsReady() || vungleComponent.AdsReady() || chartBoostComponent.AdsReady());
    }

	public bool RewardedVideoReady()
    {
		return vungleComponent != null && vungleComponent.AdsReady();
    }
}
