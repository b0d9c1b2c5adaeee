/*
 * On the obstacle's first collision of any kind, sets its gravity scale to 1. The enabledGrav flag
 * stops later collisions from setting it again.
 */
using UnityEngine;

public class EnableGravityWhenCollision : ObstacleEvent 
{
    private Obstacle target;
    private bool enabledGrav;

    public override void Load(Obstacle obstacle)
    {
        target = obstacle;
        target.OnHaveCollisionEnter += OnHaveCollisionEnter;
    }

    void OnHaveCollisionEnter(Collision2D coll)
    {
        if (!enabledGrav)
        {
            enabledGrav = true;
            target.Rb2D.gravityScale = 1;
        }
    }
}
