/*
 * Keeps a skin array, pushes it to the list content and then refreshes the shop detail view;
 * enabling reloads the array from the global skin resource.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ListSkinView : UIBehaviour
{
    [SerializeField]
    ListSkinContent contentView;
    [SerializeField]
    ShopDetailView shopDetailView;

    private SkinData[] listData;

    public void UpdateUI(SkinData[] listData)
    {
        this.listData = listData;
        UpdateUI();
    }
    public void Refresh()
    {
        UpdateUI();
    }

    void UpdateUI()
    {
        contentView.UpdateUI(listData);
        shopDetailView.Refresh();
    }

    protected override void OnEnable()
    {
        UpdateUI(Globals.instance.skinDataResource.skins);
    }

    void OnApplicationPause(bool pause)
    {
        // Only resuming, when pause is false, repeats the push with the stored array; pausing
        // changes nothing.
        if (!pause)
        {
            Refresh();
        }
    }
}
