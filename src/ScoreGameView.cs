/*
 * Shows the score in a text field, refreshing on each score change while enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreGameView : MonoBehaviour
{
	[SerializeField] private Text textView;

	private GamePlayData GPData
	{
		get
		{
			return Globals.instance.gamePlayData;
		}
	}

	private void OnEnable()
	{
		GPData.OnScoreChange += OnScoreChange;
		UpdateUI();
	}

	private void OnDisable()
	{
		GPData.OnScoreChange -= OnScoreChange;
	}

	private void OnScoreChange()
	{
		UpdateUI();
	}

	private void UpdateUI()
	{
		// The format keeps at least two digits: 5 shows as 05, 1234 as 1234.
		textView.text = GPData.Score.ToString("#######00");
	}
}
