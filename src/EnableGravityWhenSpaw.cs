/*
 * Each frame until it has fired once, checks whether the object's pivot has passed below the
 * camera's top edge, and then sets gravity scale to 1.
 */
using UnityEngine;

public class EnableGravityWhenSpaw : ObstacleEvent {

    private Obstacle target;
    bool droped = false;

    public override void Load(Obstacle obstacle)
    {
        target = obstacle;
    }

    private void Update()
    {
        if(!droped)
        if(transform.position.y < Globals.instance.cameraUtiltity.CamTopRight.y)
        {
                droped = true;
                target.Rb2D.gravityScale = 1;
        }
    }
}
