/*
 * Finds popups among this object's children by component type and, at startup, decides whether to
 * open the review or tutorial popup.
 */
using UnityEngine;

public class PopupManager : MonoBehaviour
{
    public T GetPopup<T>()
    {
        // Only direct children are searched, in order; the first one carrying a T is returned, and
        // no match throws.
        for (int j = 0; j < this.transform.childCount; j++)
        {
            T popup = transform.GetChild(j).GetComponent<T>();
            if (popup != null)
            {
                return popup;
            }
        }
        throw new System.Exception("Cannot Find Popup:" + typeof(T).Name);
    }

    public void Init()
    {
        // Review is checked before the tutorial clears FirstOpenGame, so the review popup never
        // opens on the first launch.
        OpenPopupReview();
        OpenPopupTutorial();
    }

    private void OpenPopupTutorial()
    {
        if (Globals.instance.gamePlayData.FirstOpenGame)
        {
            Globals.instance.gamePlayData.FirstOpenGame = false;
            GetPopup<PopupTutorial>().Open();
        }
    }

    private void OpenPopupReview()
    {
        if (!Globals.instance.gamePlayData.FirstOpenGame & !Globals.instance.gamePlayData.Rated & !Globals.instance.gamePlayData.dontShowReviewAgain)
        {
            GetPopup<PopupReview>().Open();
        }
    }
}
