/*
 * Keeps the character sprite set to the current skin's avatar, applying it on enable and on every
 * skin change while enabled.
 */
using UnityEngine;

public class MainCharacterSkinView : MonoBehaviour
{
    [SerializeField]
    private SpriteRenderer spriteRenderer;

    void OnEnable()
    {
        Globals.instance.shopManager.OnSkinChange += OnSkinChange;
        UpdateSkin();
    }

    void OnDisable()
    {
        Globals.instance.shopManager.OnSkinChange -= OnSkinChange;
    }

    void OnSkinChange()
    {
        UpdateSkin();
    }

    void UpdateSkin()
    {
        spriteRenderer.sprite = Globals.instance.shopManager.CurrentSkin.avatar;
    }

}
