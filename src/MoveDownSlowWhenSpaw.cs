/*
 * At load, adds a downward velocity equal to the map's drop speed times speedPercent; drop speed 2
 * with 0.5 adds −1.
 */
using UnityEngine;

public class MoveDownSlowWhenSpaw : ObstacleEvent {

    [SerializeField]
    private float speedPercent;

    public override void Load(Obstacle obstacle)
    {
        var speed = Globals.instance.mapManager.GetDropSpeed() * speedPercent;
        obstacle.Rb2D.velocity += new Vector2(0, -speed);
    }

}
