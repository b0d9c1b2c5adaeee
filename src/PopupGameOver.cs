/*
 * Game-over screen actions: restarting in normal or cave mode, opening other popups, setting the
 * no-ads and vibration flags, and replaying from a level derived from past game overs. Each
 * restart clears obstacles, sets the mode, revives the character, starts a new game, then swaps
 * this popup for the in-play popup.
 */
using UnityEngine;
public class PopupGameOver : Popup
{
    public void Play()
    {
        // Obstacles left from the finished run are cleared before the revive, a step the menu's
        // Play does not take.
        Globals.instance.mapManager.ClearAllObstacles();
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
        Globals.instance.mapManager.ClearAllObstacles();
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
        Globals.instance.popupManager.GetPopup<PopupReview>().Open();
    }

    public void LeaderBoard()
    {
        Globals.instance.leaderboardManager.ShowLeaderboard();
    }

    public void Setting()
    {

    }

    public void Help()
    {
        Globals.instance.popupManager.GetPopup<PopupTutorial>().Open();
    }

    public void BuyNoAdsComplete()
    {
        Globals.instance.gamePlayData.NoAds = true;
    }

    public void SwitchVibrate()
    {
        Globals.instance.gamePlayData.EnableVibrate = !Globals.instance.gamePlayData.EnableVibrate;
    }

    public void PlayAtSpecialLevel()
    {
        Play();
        // After the normal restart, skips ahead to the rounded mean level of the recorded game
        // overs, as computed by PlayerDataResult.GetLevelPlay.
        Globals.instance.mapManager.SkipLevel(Globals.instance.playerDataResult.GetLevelPlay());
        Close();
    }
}
