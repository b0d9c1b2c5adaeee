using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Keeps a per-level tally of game overs, loaded by Init from DataStoreAge under dataKey, to
/// suggest a start level once there is enough data.
/// </summary>
public class PlayerDataResult : MonoBehaviour
{
	private List<GameOverData> gameOverStaticstic;
	private const string dataKey = "GameOverData";
	public void Init()
	{
		gameOverStaticstic = DataStoreAge.GetData(dataKey, new List<GameOverData>());
	}
	/// <summary>
	/// True once game overs across all levels total at least 20.
	/// </summary>
	public bool CanStatistical()
	{
		int gameOverCount = 0;
		foreach (GameOverData gameOverData in gameOverStaticstic)
		{
			gameOverCount += gameOverData.gameOverCount;
		}
		if (gameOverCount >= 20) return true;
		return false;
	}
	/// <summary>
	/// Counts the game over at its level, adding an entry at a new level, and writes the list to
	/// storage.
	/// </summary>
	public void OnGameOver(int level)
	{
		foreach (GameOverData gameOverData in gameOverStaticstic)
		{
			if (gameOverData.level == level)
			{
				gameOverData.gameOverCount++;
				DataStoreAge.SetData(dataKey, gameOverStaticstic);
				DataStoreAge.SaveData();
				return;
			}
		}
		gameOverStaticstic.Add(new GameOverData(level, 1));
		DataStoreAge.SetData(dataKey, gameOverStaticstic);
		DataStoreAge.SaveData();

	}
	/// <summary>
	/// The mean level of all game overs, rounded: level 4 (count 3) and level 8 (count 1) give
	/// 20 / 4 = 5.
	/// </summary>
	public int GetLevelPlay()
	{
		int levelPlay = 0;
		int gameOverLevelCnt = 0;
		foreach (GameOverData gameOverData in gameOverStaticstic)
		{
			levelPlay += gameOverData.level * gameOverData.gameOverCount;
			gameOverLevelCnt += gameOverData.gameOverCount;
		}
		return Mathf.RoundToInt((float)levelPlay / gameOverLevelCnt);
	}
}
