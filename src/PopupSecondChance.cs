/*
 * Offers a revive after death: the countdown ending leads to the game-over popup, while Continue
 * plays a rewarded video and resumes the same run only if the video reports completion.
 */
using UnityEngine;

public class PopupSecondChance : Popup
{

    public void OnEndCountDown()
    {
        Close();
        Globals.instance.popupManager.GetPopup<PopupGameOver>().Open();
        Globals.instance.popupManager.GetPopup<PopupGamePlay>().Close();
    }

    public void Continue()
    {
        // This popup closes before the video starts, so it stays hidden whatever the ad result; an
        // incomplete video falls through to OnEndCountDown.
        Close();
        Globals.instance.adNetworksManager.ShowRewardedVideo(delegate (bool completed)
        {
            if (completed)
            {
                Globals.instance.mapManager.ClearAllObstacles();
                Globals.instance.gamePlayManager.PlayGame();
                Globals.instance.gamePlayData.playingSecondChance = true;
                Globals.instance.mainCharacter.Reveval();
            }
            else
            {
                OnEndCountDown();
            }
        });
    }
}
