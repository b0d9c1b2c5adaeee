/*
 * In the first physics step where the body is below ymin with gravity scale still zero, sets its
 * velocity to the serialized vector and its gravity scale to 1, and does this only once.
 */
using UnityEngine;

public class LauchWithVector : ObstacleEvent {

	[SerializeField]
	private float ymin;
	[SerializeField]
	private Vector2 vector;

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
		target.Rb2D.velocity = vector;
		target.Rb2D.gravityScale = 1;
	}

}
