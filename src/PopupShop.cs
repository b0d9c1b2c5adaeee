using UnityEngine;

public class PopupShop : Popup
{
	/// <summary>
	/// The signature matches SnapScrollRectEvent, so it can be bound in the inspector.
	/// </summary>
	public void OnSnapItem(RectTransform rect)
	{
		var view = rect.GetComponent<ShopSkinView>();
		// A locked skin is only shown; the current skin stays.
		if (view.GetData().cost.Unlocked)
		{
			Globals.instance.shopManager.SetSkin(view.GetData());
		}
	}
}
