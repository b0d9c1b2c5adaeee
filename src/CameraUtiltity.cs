using UnityEngine;

/// <summary>
/// The world corners of the orthographic camera's view.
/// </summary>
public class CameraUtiltity : MonoBehaviour
{
    [SerializeField]
    private Camera cam;

    public Vector2 CamBotLeft
    {
        get { return cam.ViewportToWorldPoint(Vector3.zero); }
    }

    public Vector2 CamTopRight
    {
        get { return cam.ViewportToWorldPoint(Vector3.one); }
    }

    /// <summary>
    /// Width and height of the view in world units.
    /// </summary>
    public Vector2 Size
    {
        get { return CamTopRight - CamBotLeft; }
    }
}
