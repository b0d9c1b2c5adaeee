using UnityEngine;

/// <summary>
/// Starts and stops runs; the map, background and character follow through its events.
/// </summary>
public class GamePlayManager : MonoBehaviour
{
    public event CallBack OnGamePlay;
    public event CallBack OnGameStop;
    public event CallBack OnGameReset;

    /// <summary>
    /// Called after the caller has set the game mode; the reset comes before the run's data starts afresh.
    /// </summary>
    public void PlayNewGame()
    {
        if (OnGameReset != null)
        {
            OnGameReset();
        }
        Globals.instance.gamePlayData.ResetData();
        PlayGame();
    }

    public void PlayGame()
    {
        if (OnGamePlay != null)
        {
            OnGamePlay();
        }
    }

    public void StopGame()
    {
        if (OnGameStop != null)
        {
            OnGameStop();
        }
    }
}
