/*
 * Destroys the obstacle once its sprite leaves the camera view by the bottom, left or right, or by
 * the top after it has been on screen at least once. Each frame Update tests the exit condition
 * first, then records whether the sprite's bounds have overlapped the view yet.
 */
using UnityEngine;

public class DestroyWhenOutScreen : ObstacleEvent {
    
    private Obstacle target;
    bool cameScreen = false;

    public override void Load(Obstacle obstacle)
    {
        target = obstacle;
    }

    bool DestroyCondition
    {
        get
        {
            var left = Globals.instance.cameraUtiltity.CamBotLeft.x;
            var right = Globals.instance.cameraUtiltity.CamTopRight.x;
            var bot = Globals.instance.cameraUtiltity.CamBotLeft.y;
            var top = Globals.instance.cameraUtiltity.CamTopRight.y;

            var bounds = target.SpriteRenderer.bounds;
            if (bounds.max.y < bot || bounds.max.x < left || bounds.min.x > right)
            {
                return true;
            }

            // Top exits count only once cameScreen is set, so an obstacle that starts above the
            // view can move down into it instead of being destroyed at once.
            if (cameScreen)
            {
                if(bounds.min.y > top)
                {
                    return true;
                }
            }
            return false;
        }
    }

    private void Update()
    {
        if (DestroyCondition)
        {
            target.DestroyObj();
        }

        UpdateComeScreen();
    }

    void UpdateComeScreen()
    {
        if (cameScreen) return;
        var left = Globals.instance.cameraUtiltity.CamBotLeft.x;
        var right = Globals.instance.cameraUtiltity.CamTopRight.x;
        var bot = Globals.instance.cameraUtiltity.CamBotLeft.y;
        var top = Globals.instance.cameraUtiltity.CamTopRight.y;

        var bounds = target.SpriteRenderer.bounds;
        if(
            bounds.min.x < right && 
            bounds.max.x > left &&
            bounds.min.y < top &&
            bounds.max.y > bot)
        {
            cameScreen = true;
        }
    }
}
