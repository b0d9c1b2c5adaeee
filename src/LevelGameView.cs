/*
 * Shows the current level over twice the total level count, each padded to at least two digits,
 * e.g. level 7 with 15 total reads 07/30. Refreshes on enable and on every level change while
 * enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelGameView : MonoBehaviour
{
    [SerializeField]
    private Text textView;

    private GamePlayData GPData
    {
        get
        {
            return Globals.instance.gamePlayData;
        }
    }

    private void OnEnable()
    {
        GPData.OnLevelChange += OnLevelChange;
        UpdateUI();
    }

    private void OnDisable()
    {
        GPData.OnLevelChange -= OnLevelChange;
    }

    private void OnLevelChange()
    {
        UpdateUI();
    }

    void UpdateUI()
    {
        textView.text = GPData.Level.ToString("#######00") + "/" + (GPData.TotalLevel * 2).ToString("######00");
    }
}
