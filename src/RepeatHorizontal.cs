/*
 * Once the sprite is wholly past one side of the view, the body moves by cam.Size.x plus the
 * sprite width (e.g. 10 + 1 = 11), to just beyond the other side.
 */
using UnityEngine;

public class RepeatHorizontal : ObstacleEvent {

    private Obstacle target;

    public override void Load(Obstacle obstacle)
    {
        target = obstacle;
    }

    private void FixedUpdate()
    {
        var b = target.SpriteRenderer.bounds;
        var cam = Globals.instance.cameraUtiltity;
        if(b.max.x < cam.CamBotLeft.x)
        {
            target.Rb2D.position += new Vector2(cam.Size.x + b.size.x, 0);
        }else if(b.min.x > cam.CamTopRight.x)
        {
            target.Rb2D.position -= new Vector2(cam.Size.x + b.size.x, 0);
        }
    }
}
