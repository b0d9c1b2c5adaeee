/*
 * In the first physics step where the body is below ymin with gravity scale still zero, sets its
 * velocity toward position at the given speed and turns gravity on. A body whose gravity was
 * already enabled is never launched.
 */
using UnityEngine;

public class LauchToPos : ObstacleEvent {

	[SerializeField]
	private float ymin;
	[SerializeField]
	private Vector2 position;
	[SerializeField]
	private float speed;

	private Obstacle target;
	private bool lauched;

	public override void Load (Obstacle obstacle){
	target = obstacle;
	}

	private void FixedUpdate()
	{
		if(!lauched)
		if(target.Rb2D.gravityScale == 0)
		if(target.Rb2D.position.y < ymin)
		{
			lauched = true;
			Lauch();
		}
	}

	private void Lauch()
	{
		target.Rb2D.velocity = (position - target.Rb2D.position).normalized * speed;
		target.Rb2D.gravityScale = 1;
	}

}
