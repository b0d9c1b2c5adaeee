/*
 * Ad calls used by the popups: banner visibility, interstitials, and rewarded videos that report a
 * bool to a callback.
 */
using System;
public interface IAdNetworkManager
{
    void ShowRewardedVideo(Action<bool> onRewardVideoWatched);

    void HideBanner();
    void ShowBanner();

    void ShowInterstitial();
}
