/*
 * Shows a notice with the new level number on every level-up, reusing notice views. The serialized
 * view is the first pooled item. Before a view is taken, any whose object has gone inactive moves
 * from the showing list back to the free list. A copy is instantiated beside the original, under
 * the same parent, only when none is free.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelNotice : MonoBehaviour
{
    [SerializeField]
    private LevelNoticeView levelNoticeView;

    private List<LevelNoticeView> listFree = new List<LevelNoticeView>();
    private List<LevelNoticeView> listShowing = new List<LevelNoticeView>();

    private void Awake()
    {
        Init();
    }

    private void OnEnable()
    {
        Globals.instance.gamePlayData.OnLevelUp += OnLevelUp;
    }

    private void OnDisable()
    {
        Globals.instance.gamePlayData.OnLevelUp -= OnLevelUp;
    }

    private void OnLevelUp()
    {
        var view = GetNoticeView();
        view.Setup(Globals.instance.gamePlayData.Level.ToString("##########"));
    }

    LevelNoticeView GetNoticeView()
    {
        // Iterates over a copy because the loop removes entries from listShowing.
        foreach(var item in listShowing.ToArray())
        {
            if(!item.IsActive())
            {
                listShowing.Remove(item);
                listFree.Add(item);
            }
        }

        if (listFree.Count != 0)
        {
            var item = listFree[0];
            listFree.RemoveAt(0);
            listShowing.Add(item);
            return item;
        }

        var obj = GameObject.Instantiate(levelNoticeView.gameObject, levelNoticeView.transform.parent);
        var objCom = obj.GetComponent<LevelNoticeView>();
        listShowing.Add(objCom);
        return objCom;
    }

    void Init()
    {
        listFree.Add(levelNoticeView);
    }
}
