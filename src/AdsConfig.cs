/*
 * Holds the serialized ad network ids for one configuration and the coin range that a rewarded ad
 * pays out.
 */
using System;
using UnityEngine;

[Serializable]
public class AdsConfig
{
    string admobAppId;
    public string admobBannerId;
    public string admobInterstitialId;
    public string vungleAppId;
    public string chartboostID;
    public string chartboostSignature;
    [SerializeField]
    IntMinMax coinPerRewardAds;

    /// <summary>
    /// Unity's integer Random.Range leaves out the max value, so min 10 and max 20 give 10 to 19.
    /// </summary>
    public int GetRandomCoinReward()
    {
        return UnityEngine.Random.Range(coinPerRewardAds.min, coinPerRewardAds.max);
    }
}
