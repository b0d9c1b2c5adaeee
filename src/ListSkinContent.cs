/*
 * Fills a skin list with one ShopSkinView per SkinData, starting from the serialized template
 * view. It clones the template under the same parent only when more views are needed. Views are
 * never removed, so when there are fewer data entries, the surplus views keep their earlier setup.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class ListSkinContent : UIBehaviour
{
    [SerializeField]
    private ShopSkinView shopSkinView;
    [SerializeField]
    private RectTransform rectTransform;

    private List<ShopSkinView> listView;
    private SkinData[] listData;

    private bool inited;

    public void UpdateUI(SkinData[] listData)
    {
        if(!inited)
        {
            Init();
            inited = true;
        }
        this.listData = listData;

        UpdateUI();
    }

    void UpdateUI()
    {
        // Grows listView up to the data length; for example, one view and four entries means three
        // clones.
        for(int i = listView.Count; i < listData.Length; i++)
        {
            GenerateSkinView();
        }

        for (int i = 0; i < listView.Count; i++)
        {
            if (i < listData.Length)
                listView[i].Setup(listData[i]);

        }
    }

    void Init()
    {
        listView = new List<ShopSkinView>();
        listView.Add(shopSkinView);
    }

    void GenerateSkinView()
    {
        var obj = GameObject.Instantiate(shopSkinView.gameObject, shopSkinView.transform.parent);
        var objCom = obj.GetComponent<ShopSkinView>();
        listView.Add(objCom);
    }
}
