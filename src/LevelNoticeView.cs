/*
 * Setup labels the notice, pins it at the top centre of its parent and activates it. Each frame it
 * then falls at the map's drop speed, and it deactivates once it drops one unit below the camera
 * bottom, which frees it for reuse.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LevelNoticeView : UIBehaviour
{
    [SerializeField]
    private Text textView;
    [SerializeField]
    private RectTransform rect;

    private float minY;

    public void Setup(string text)
    {
        textView.text = text;
        rect.anchorMax = rect.anchorMin = new Vector2(0.5f, 1);
        rect.anchoredPosition = new Vector2(0, 0);
        gameObject.SetActive(true);

        minY = Globals.instance.cameraUtiltity.CamBotLeft.y - 1;

    }

    void Update()
    {
        transform.position += Time.deltaTime * Vector3.down * Globals.instance.mapManager.GetDropSpeed();

        if(transform.position.y < minY)
        {
            gameObject.SetActive(false);
        }
    }
}
