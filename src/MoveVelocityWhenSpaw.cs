/*
 * At load, adds the serialized velocity to the body's current velocity.
 */
using UnityEngine;

public class MoveVelocityWhenSpaw : ObstacleEvent {

	[SerializeField]
	private Vector2 velocity;

    public override void Load(Obstacle obstacle)
    {
        obstacle.Rb2D.velocity += velocity;
    }

}
