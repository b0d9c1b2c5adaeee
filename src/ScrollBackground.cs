/*
 * Scrolls a background image by shifting its UV rectangle while a game plays, and stops it when
 * the game stops, using the game manager's play and stop events.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class ScrollBackground : MonoBehaviour
{
    [SerializeField] private RawImage image;
    private Coroutine coRunningBg;

    private void OnEnable()
    {
        Globals.instance.gamePlayManager.OnGamePlay += OnGamePlay;
        Globals.instance.gamePlayManager.OnGameStop += OnGameStop;
    }

    private void OnDisable()
    {
        Globals.instance.gamePlayManager.OnGamePlay -= OnGamePlay;
        Globals.instance.gamePlayManager.OnGameStop -= OnGameStop;
    }

    void OnGameStop()
    {
        StopScroll();
    }

    void OnGamePlay()
    {
        StartScroll();
    }

    void StartScroll()
    {
        coRunningBg = StartCoroutine(IEStartScroll());
    }

    void StopScroll()
    {
        if (coRunningBg != null)
            StopCoroutine(coRunningBg);
    }

    IEnumerator IEStartScroll()
    {
        // The step is computed once per start: drop speed times the fixed step in world units,
        // converted to the image's local units, then to UV by dividing by twice the rect height,
        // so falling one image height shifts uv.y by 0.5. A speed change during a run is not
        // picked up until the next start.
        float delta = Globals.instance.mapManager.GetDropSpeed() * Time.fixedDeltaTime;
        delta = image.transform.InverseTransformVector(new Vector3(0, delta, 0)).y;
        delta /= image.rectTransform.rect.height * 2;
        while (true)
        {
            Rect r = image.uvRect;
            r.y += delta;
            // Subtracting 10 keeps the offset from growing without limit while the loop runs
            // forever.
            if (r.y > 10)
            {
                r.y -= 10;
            }
            image.uvRect = r;
            yield return new WaitForFixedUpdate();
        }
    }
}
