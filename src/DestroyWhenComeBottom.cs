/*
 * Each frame, destroys the obstacle with its particle burst once the top of its sprite falls below
 * the camera's bottom edge, using the target that Load stored.
 */
using UnityEngine;

public class DestroyWhenComeBottom : ObstacleEvent {

    private Obstacle target;

    public override void Load(Obstacle obstacle)
    {
        target = obstacle;
    }

    bool DestroyCondition
    {
        get
        {
            var bot = Globals.instance.cameraUtiltity.CamBotLeft.y;
            if (target.SpriteRenderer.bounds.max.y < bot)
            {
                return true;
            }
            return false;
        }
    }

    void Update()
    {
        if(DestroyCondition)
        {
            target.DestroyObj();
        }
    }
    
}
