/*
 * Shows the selected skin's cost description and keeps the skin so Refresh can redraw it later;
 * Refresh does nothing before any skin is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopDetailView : MonoBehaviour
{
	[SerializeField] private Text descriptionView;
	private SkinData skinData;

	public void UpdateUI(RectTransform itemRect)
	{
		var skin = itemRect.GetComponent<ShopSkinView>().GetData();
		UpdateUI(skin);
	}

	public void Refresh()
	{
		if (skinData != null)
		{
			UpdateUI(skinData);
		}
	}

	public void UpdateUI(SkinData skin)
	{
		skinData = skin;
		descriptionView.text = skin.cost.GetDescription();
	}
}
