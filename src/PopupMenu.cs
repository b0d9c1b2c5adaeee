/*
 * Main menu actions: starting a normal or cave-mode game, opening the shop, Facebook and tutorial
 * popups, rating, the leaderboard, and setting the no-ads and vibration flags.
 */
using UnityEngine;

public class PopupMenu : Popup
{
    public void Play()
    {
        // Unlike the game-over popup, starting from the menu does not clear obstacles first; the
        // other steps match: set the mode, revive, start a new game, then swap to the in-play
        // popup.
        Globals.instance.gamePlayData.GameMode = GameMode.Normal;
        Globals.instance.mainCharacter.Reveval();
        Globals.instance.gamePlayManager.PlayNewGame();
        Globals.instance.popupManager.GetPopup<PopupGamePlay>().Open();
        Close();
    }

    public void Shop()
    {
        Globals.instance.popupManager.GetPopup<PopupShop>().Open();
    }

    public void CaveMode()
    {
        Globals.instance.gamePlayData.GameMode = GameMode.CaveMode;
        Globals.instance.mainCharacter.Reveval();
        Globals.instance.gamePlayManager.PlayNewGame();
        Globals.instance.popupManager.GetPopup<PopupGamePlay>().Open();
        Close();
    }


    public void LikeFacebook()
    {
        Globals.instance.popupManager.GetPopup<PopupFacebook>().Open();
    }

    public void Rate()
    {
        // Rates directly through the social config, where the game-over popup opens the review
        // popup instead.
        Globals.instance.socialConfig.Rate();
    }

    public void LeaderBoard()
    {
        Globals.instance.leaderboardManager.ShowLeaderboard();
    }

    public void BuyNoAdsComplete()
    {
        Globals.instance.gamePlayData.NoAds = true;
    }

    public void SwitchVibrate()
    {
        Globals.instance.gamePlayData.EnableVibrate = !Globals.instance.gamePlayData.EnableVibrate;
    }

    public void Help()
    {
        Globals.instance.popupManager.GetPopup<PopupTutorial>().Open();
    }
}
