/*
 * The first frame the body is below a random height, it is launched toward a random point at a
 * random speed and spin, and gravity is switched on.
 */
using UnityEngine;

public class RandomLauch : ObstacleEvent 
{
    private Obstacle target;
    float yMin;
    Vector2 pos;
    bool lauced = false;
    float force;
    float angularVelocity;

    public override void Load(Obstacle obstacle)
    {
        target = obstacle;
        // The trigger height is 0.4 of a value from 0 to the camera top, e.g. 0 to 2 for a top of
        // 5. The target point lies across the view's width, from y 2 up to the top.
        yMin = Random.Range(0, Globals.instance.cameraUtiltity.CamTopRight.y) * 0.4f;
        pos = new Vector2(Random.Range(Globals.instance.cameraUtiltity.CamBotLeft.x, Globals.instance.cameraUtiltity.CamTopRight.x),
            Random.Range(2, Globals.instance.cameraUtiltity.CamTopRight.y));
        angularVelocity = Random.Range(100f, 3000f);
        force = Random.Range(3f, 7f);
    }

    private void Update()
    {
        if (!lauced)
            if (target.Rb2D.position.y < yMin)
            {
                lauced = true;
                Lauch();
            }
    }

    void Lauch()
    {
        target.Rb2D.velocity = (pos - target.Rb2D.position).normalized * force;
        target.Rb2D.gravityScale = 1;
        target.Rb2D.angularVelocity = angularVelocity;
    }
}
