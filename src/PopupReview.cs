/*
 * Review prompt: rate through the social config, or set the flag that stops PopupManager from
 * opening it again.
 */
using UnityEngine;

public class PopupReview : Popup
{
    public void Review()
    {
        Globals.instance.socialConfig.Rate();
        Close();
    }

    public void DontAskAgain()
    {
        Globals.instance.gamePlayData.dontShowReviewAgain = true;
        Close();
    }
}
