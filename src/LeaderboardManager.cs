/*
 * Wraps Unity's Social API. It authenticates the local user, reports a score to the leaderboard id
 * that socialConfig maps from a GameMode, and opens the built-in leaderboard UI. The result of
 * each asynchronous call is only logged.
 */
using UnityEngine;
using UnityEngine.Networking;
using System.Security.Cryptography;

public class LeaderboardManager : MonoBehaviour
{
    public void AuthenticateToGameCenter()
    {
        Social.localUser.Authenticate((bool success) =>
        {
            Debug.Log("Authenticated: " + success);
        });
    }

    public void ReportScore(long score, GameMode gameMode)
    {
        var leaderBoardId = Globals.instance.socialConfig.GetLeaderBoardId(gameMode);
        ReportScore(score, leaderBoardId);
    }

    private void ReportScore(long score, string leaderboardID)
    {
        Social.ReportScore(score, leaderboardID, (bool success) =>
        {
            Debug.Log("Reported score " + score + " to " + leaderboardID + ": " + success);
        });
    }

    public void ShowLeaderboard()
    {
        Social.ShowLeaderboardUI();
    }
}
