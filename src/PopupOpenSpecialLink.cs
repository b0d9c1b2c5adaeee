/*
 * Marks the remote shop link as clicked, opens the downloaded unlock URL, and closes.
 */
using UnityEngine;

public class PopupOpenSpecialLink : Popup
{
	public void ClickOpenLink()
	{
		Globals.instance.gamePlayData.ClickedShopRemoteLink = true;
		Application.OpenURL(Globals.instance.shopManager.GetRemoteConfig().link_unlock);
		Close();
	}

}
