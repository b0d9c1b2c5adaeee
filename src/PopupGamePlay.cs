/*
 * Hides the ad banner while the in-play popup is open, and shows it again on close.
 */
using UnityEngine;

public class PopupGamePlay : Popup
{
    protected override void OnOpen()
    {
        Globals.instance.adNetworksManager.HideBanner();
    }

    protected override void OnClose()
    {
        Globals.instance.adNetworksManager.ShowBanner();
    }
}
