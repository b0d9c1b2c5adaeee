using UnityEngine;

/// <summary>
/// The shield: while the pointer is held, its body moves to the pointer's world point.
/// </summary>
public class Keeper : MonoBehaviour
{
    [SerializeField]
    private Rigidbody2D rb2D;

    void FixedUpdate()
    {
        if (Input.GetMouseButton(0))
        {
            rb2D.MovePosition(Camera.main.ScreenToWorldPoint(Input.mousePosition));
        }
    }
}
