using System;

/// <summary>
/// A skin opens once the player has had this many game overs; 0 makes it free from the start.
/// </summary>
[Serializable]
public class Cost
{
    public int games;

    public bool Unlocked
    {
        get { return GamesLeft <= 0; }
    }

    int GamesLeft
    {
        get { return games - Globals.instance.gamePlayData.GameOverCount; }
    }

    public string GetDescription()
    {
        if (Unlocked)
        {
            return "Unlocked";
        }
        return "Play " + GamesLeft + " more games to unlock";
    }
}
