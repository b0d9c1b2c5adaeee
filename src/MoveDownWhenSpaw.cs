/*
 * At load, adds the map's full drop speed to the body's velocity, pointing down.
 */
using UnityEngine;

public class MoveDownWhenSpaw : ObstacleEvent {

    public override void Load(Obstacle obstacle)
    {
        var speed = Globals.instance.mapManager.GetDropSpeed();
        obstacle.Rb2D.velocity += new Vector2(0, -speed);
    }

}
