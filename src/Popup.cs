/*
 * Base for popups: opening and closing switch the GameObject's active state, then run the OnOpen
 * or OnClose hook that subclasses override; IsOpening reads that same active state.
 */
using UnityEngine;

public delegate void CallBack();

public class Popup : MonoBehaviour
{
    public void Open()
    {
        gameObject.SetActive(true);
        OnOpen();
    }

    public void Close()
    {
        gameObject.SetActive(false);
        OnClose();
    }

    protected virtual void OnClose()
    {

    }

    protected virtual void OnOpen()
    {

    }

    public bool IsOpening
    {
        get
        {
            return gameObject.activeSelf;
        }
    }
}
