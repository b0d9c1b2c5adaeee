using UnityEngine;
using Facebook.Unity;
using UnityEngine.Networking;
using System.Security.Cryptography;

public class LeaderboardManager : MonoBehaviour
{
    public void AuthenticateToGameCenter()
    {
      
    }

    /// <summary>
    /// Resolves the mode to a board id through the social config, so callers never handle raw
    /// leaderboard ids.
    /// </summary>
    public void ReportScore(long score, GameMode gameMode)
    {
        var leaderBoardId = Globals.instance.socialConfig.GetLeaderBoardId(gameMode);
        ReportScore(score, leaderBoardId);
    }

    private void ReportScore(long score, string leaderboardID)
    {
        
    }

    public void ShowLeaderboard()
    {
       
    }
}
