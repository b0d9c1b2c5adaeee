using UnityEngine;

/// <summary>
/// Score, level, mode and second chance belong to one run; the counters and flags below them are kept in
/// PlayerPrefs, so they outlive a restart.
/// </summary>
public class GamePlayData : MonoBehaviour
{
    public event CallBack OnScoreChange;
    public event CallBack OnLevelUp;
    public event CallBack OnLevelChange;

    public GameMode GameMode;
    public bool playingSecondChance;

    private int score;
    public int Score
    {
        get { return score; }
    }

    private int level;
    public int Level
    {
        get { return level; }
    }

    public int TotalLevel
    {
        get { return Globals.instance.dataResource.data.Length; }
    }

    public void AddScore(int value)
    {
        score += value;
        InvokeEvent(OnScoreChange);
    }

    public void IncreaseLevel()
    {
        level++;
        InvokeEvent(OnLevelUp);
        InvokeEvent(OnLevelChange);
    }

    public void SetLevel(int level)
    {
        this.level = level;
        InvokeEvent(OnLevelChange);
    }

    public void ResetData()
    {
        score = 0;
        level = 0;
        playingSecondChance = false;
        InvokeEvent(OnScoreChange);
        InvokeEvent(OnLevelChange);
    }

    void InvokeEvent(CallBack callBack)
    {
        if (callBack != null)
        {
            callBack();
        }
    }

    /// <summary>
    /// A second chance is offered once a run, while a rewarded video is ready; otherwise the game-over popup
    /// replaces the gameplay one and an interstitial may show.
    /// </summary>
    public void GameOver()
    {
        GameOverCount++;
        Globals.instance.gamePlayManager.StopGame();
        Globals.instance.playerDataResult.OnGameOver(Level);
        Globals.instance.leaderboardManager.ReportScore(Score, GameMode);
        if (EnableVibrate)
        {
            Handheld.Vibrate();
        }

        var popupManager = Globals.instance.popupManager;
        if (!playingSecondChance && Globals.instance.adNetworksManager.RewardedVideoReady())
        {
            popupManager.GetPopup<PopupSecondChance>().Open();
        }
        else
        {
            popupManager.GetPopup<PopupGameOver>().Open();
            popupManager.GetPopup<PopupGamePlay>().Close();
            Globals.instance.adNetworksManager.ShowInterstitial();
        }
    }

    public int GameOverCount
    {
        get { return PlayerPrefs.GetInt("GameOverCount", 0); }
        private set { PlayerPrefs.SetInt("GameOverCount", value); }
    }

    public bool NoAds
    {
        get { return GetBool("NoAds", false); }
        set { SetBool("NoAds", value); }
    }

    public bool FirstOpenGame
    {
        get { return GetBool("FirstOpenGame", true); }
        set { SetBool("FirstOpenGame", value); }
    }

    public bool Rated
    {
        get { return GetBool("Rated", false); }
        set { SetBool("Rated", value); }
    }

    public bool dontShowReviewAgain
    {
        get { return GetBool("DontShowReviewAgain", false); }
        set { SetBool("DontShowReviewAgain", value); }
    }

    public bool EnableVibrate
    {
        get { return GetBool("EnableVibrate", true); }
        set { SetBool("EnableVibrate", value); }
    }

    public bool LikeFacebook
    {
        get { return GetBool("LikeFacebook", false); }
        set { SetBool("LikeFacebook", value); }
    }

    public bool ClickedShopRemoteLink
    {
        get { return GetBool("ClickedShopRemoteLink", false); }
        set { SetBool("ClickedShopRemoteLink", value); }
    }

    bool GetBool(string key, bool defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
    }

    void SetBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }
}
