/*
 * Load picks a random height from 0.6 of the camera bottom to 0.9 of its top, e.g. −3 to 4.5 for a
 * −5 to 5 view. Gravity scale becomes 1 once the object falls to that height.
 */
using UnityEngine;

public class EnableGravityRandom : ObstacleEvent
{
    private Obstacle target;
    private float targetY;

    public override void Load(Obstacle obstacle)
    {
        target = obstacle;
        targetY = Random.Range(Globals.instance.cameraUtiltity.CamBotLeft.y*0.6f, Globals.instance.cameraUtiltity.CamTopRight.y* 0.9f);
    }


    private void Update()
    {
        if(transform.position.y <= targetY && target.Rb2D.gravityScale == 0)
        {
            target.Rb2D.gravityScale = 1;
        }
    }
}
