/*
 * Unity asset holding social and store settings set in the inspector. Rate and LikeFacebook open a
 * stored link, then set a flag on the shared gameplay data reached through Globals.instance. Other
 * code reads leaderboard ids by game mode and the special skin config URL.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "SocialConfig")]
public class SocialConfig : ScriptableObject {
    public int showReviewPopupRatio;
    [SerializeField]
    private string appLinkAndroid;
    [SerializeField]
    private string appLinkIos;
    [SerializeField]
    private string facebookURL;
    [SerializeField]
    private string leaderboardNormaId;
    [SerializeField]
    private string leaderboardCaveId;
    [Space]
    [SerializeField]
    private string specialSkinConfigURL;

    /// <summary>
    /// Returns the Android link on every platform.
    /// </summary>
    private string CurrentAppLink {
        get { return appLinkAndroid; }
    }

    public void Rate() {
        Application.OpenURL(CurrentAppLink);
        Globals.instance.gamePlayData.Rated = true;
    }

    public void LikeFacebook() {
        Application.OpenURL(facebookURL);
        Globals.instance.gamePlayData.LikeFacebook = true;
    }

    /// <summary>
    /// Any mode other than CaveMode, including Normal, gets the normal leaderboard id.
    /// </summary>
    public string GetLeaderBoardId(GameMode gameMode) {
        if (gameMode == GameMode.CaveMode) {
            return leaderboardCaveId;
        }
        if (gameMode == GameMode.Normal) {
            return leaderboardNormaId;
        }
        return leaderboardNormaId;
    }

    public string GetSpecialSkinConfigURL() {
        return specialSkinConfigURL;
    }
}
