/*
 * Shop list entry that shows a skin's avatar, tinted white when unlocked and black when locked;
 * GetData returns the skin given to Setup, or null before Setup.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ShopSkinView : UIBehaviour
{
    [SerializeField] private Image iconView;
    private SkinData currentSkin;

    public void Setup(SkinData skin)
    {
        currentSkin = skin;
        UpdateUI();
    }

    private void UpdateUI()
    {
        iconView.sprite = currentSkin.avatar;
        if (currentSkin.cost.Unlocked)
        {
            iconView.color = Color.white;
        }
        else
        {
            iconView.color = Color.black;
        }
    }

    public SkinData GetData()
    {
        return currentSkin;
    }
}
