/*
 * Wraps the Vungle plugin: the constructor subscribes log and finish handlers and initializes with
 * the app id. Interstitials and rewarded videos play only when an ad is available. A rewarded
 * video's callback is stored and later called from OnAdFinish with the view's completed flag.
 * ShowCount keeps the number of interstitials shown in PlayerPrefs across sessions.
 */
using UnityEngine;
using System;

public class VungleComponent
{
    private Action<bool> rewardAction = null;

    public VungleComponent(string appId)
    {
        Debug.Log("Vungle Ad Init Here " + appId);
        Vungle.onAdFinishedEvent += this.OnAdFinish;
        Vungle.init(appId, appId, string.Empty);

        Vungle.onAdStartedEvent += () =>
        {
            Debug.Log("Vungle Ad event is starting!  Pause your game  animation or sound here.");
        };

        Vungle.onAdFinishedEvent += (AdFinishedEventArgs args) =>
        {
            Debug.Log("Vungle Ad finished - watched time:" + args.TimeWatched +
                ", total duration:" + args.TotalDuration + ", was call to action clicked:" + args.WasCallToActionClicked + ", is completed view:" + args.IsCompletedView);
        };

        Vungle.adPlayableEvent += (bool adPlayable) =>
        {
            Debug.Log("Vungle Ad's playable state has been changed! Now: " + adPlayable);
        };

        Vungle.onLogEvent += (string log) =>
        {
            Debug.Log("Vungle Log: " + log);
        };    
    }

    public int ShowCount
    {
        get
        {
            return PlayerPrefs.GetInt("VungleShowInterstitialCount", 0);
        }
        private set
        {
            PlayerPrefs.SetInt("VungleShowInterstitialCount", value);
        }
    }

    private void OnAdFinish(AdFinishedEventArgs obj)
    {
        if (rewardAction != null)
        {
            rewardAction(obj.IsCompletedView);
        }
    }

    public void ShowInterstitial()
    {
        if (AdsReady())
        {
			// Clearing the callback keeps an interstitial's finish from reaching the callback of
			// an earlier rewarded video.
			rewardAction = null;
            Vungle.playAd(false, string.Empty, 6);
            ShowCount++;
        }
    }

    public void ShowRewardVideo(Action<bool> callBack)
    {
        // When no ad is available, the callback is neither stored nor called.
        if (!AdsReady())
        {
            return;
        }
        this.rewardAction = callBack;
        Vungle.playAd(true, string.Empty, 6);
    }

    public bool AdsReady()
    {
        return Vungle.isAdvertAvailable();
    }
}
