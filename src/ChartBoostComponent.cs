using ChartboostSDK;

/// <summary>
/// Keeps one interstitial cached and caches the next after showing it.
/// </summary>
public class ChartBoostComponent
{
    public ChartBoostComponent(string appId, string appSignature)
    {
        Chartboost.CreateWithAppId(appId, appSignature);
        Chartboost.cacheInterstitial(CBLocation.Default);
    }

    public void ShowInterstitial()
    {
        if (AdsReady())
        {
            Chartboost.showInterstitial(CBLocation.Default);
            Chartboost.cacheInterstitial(CBLocation.Default);
        }
    }

    public bool AdsReady()
    {
        return Chartboost.hasInterstitial(CBLocation.Default);
    }
}
