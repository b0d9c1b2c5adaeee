/*
 * Subscribes to the obstacle's collision event at load. The first hit from a body carrying a
 * Keeper turns the obstacle into a Dynamic body with gravity scale 1, and later hits change
 * nothing.
 */
using UnityEngine;

public class DynamicWhenTouch : ObstacleEvent {

    private Obstacle target;

    public override void Load(Obstacle obstacle)
    {
        target = obstacle;
        target.OnHaveCollisionEnter += OnHaveCollisionEnter;
    }

    void OnHaveCollisionEnter(Collision2D coll)
    {
        if(target.Rb2D.bodyType != RigidbodyType2D.Dynamic)
        if(coll.rigidbody.GetComponent<Keeper>() != null)
        {
            target.Rb2D.bodyType = RigidbodyType2D.Dynamic;
            target.Rb2D.gravityScale = 1;
        }
    }

}
