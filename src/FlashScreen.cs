using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a full-screen white image that fades out over timeFade.
/// </summary>
public class FlashScreen : MonoBehaviour
{
    [SerializeField]
    private Image image;
    [SerializeField]
    private float timeFade = 0.5f;

    public void Flash()
    {
        StartCoroutine(IEFlash());
    }

    IEnumerator IEFlash()
    {
        image.gameObject.SetActive(true);
        for (float t = 0; t < timeFade; t += Time.deltaTime)
        {
            image.color = new Color(1, 1, 1, 1 - t / timeFade);
            yield return null;
        }
        image.gameObject.SetActive(false);
    }
}
