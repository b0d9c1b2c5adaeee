using System;

[Serializable]
public class GameOverData
{
    public int level;
    public int gameOverCount;

    public GameOverData(int level, int gameOverCount)
    {
        this.level = level;
        this.gameOverCount = gameOverCount;
    }
}
