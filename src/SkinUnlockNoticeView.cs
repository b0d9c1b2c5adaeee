/*
 * Slides an unlock banner in, holds it, and slides it out when the shop reports a skin unlock. At
 * most one banner shows per game reset: OnGameReset sets canShow, and the first unlock after it
 * clears the flag even when a banner is already showing. canShow starts false, so no banner
 * appears before the first reset.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;

public class SkinUnlockNoticeView : MonoBehaviour
{
    /// <summary>
    /// Seconds the banner stays fully shown between the two slides.
    /// </summary>
    [SerializeField] private float timeShow = 5;
    [SerializeField] private float timeMoving = 1;
    [SerializeField] private RectTransform rect;
    [SerializeField] private float yHide;
    [SerializeField] private float yShow;
    private bool canShow;
    private bool showing;

    private void OnEnable()
    {
        Globals.instance.shopManager.OnSkinUnlock += OnSkinUnlock;
        Globals.instance.gamePlayManager.OnGameReset += OnGameReset;
    }

    private void OnDisable()
    {
        Globals.instance.gamePlayManager.OnGameReset -= OnGameReset;
        Globals.instance.shopManager.OnSkinUnlock -= OnSkinUnlock;
        // Disabling stops the slide's coroutine, so a later unlock may start a new one.
        showing = false;
    }

    void OnGameReset()
    {
        canShow = true;
    }

    void OnSkinUnlock(SkinData skin)
    {
        if (!canShow)
        {
            return;
        }
        canShow = false;
        if (!showing)
            StartCoroutine(IEShow());
    }

    IEnumerator IEShow()
    {
        showing = true;
        {
            float t = 0;
            while (t < timeMoving)
            {
                // Yields first, then adds the frame's time, so the last step reaches the end position.
                yield return null;
                t += Time.deltaTime;
                var p = t / timeMoving;
                // Lerp clamps its fraction, so overshoot on the last frame still lands on yShow:
                // with timeMoving 1 and 0.4 s frames, p runs 0.4, 0.8, 1.2, and the last step
                // gives yShow.
                var y = Mathf.Lerp(yHide, yShow, p);
                rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, y);

            }
        }
        yield return new WaitForSeconds(timeShow);
        {
            float t = 0;
            while (t < timeMoving)
            {
                yield return null;
                t += Time.deltaTime;
                var p = t / timeMoving;
                var y = Mathf.Lerp(yShow, yHide, p);
                rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, y);

            }
        }
        showing = false;
    }
}
