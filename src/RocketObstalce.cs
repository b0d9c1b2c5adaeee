/*
 * Once its body falls below y −2, the rocket steers each physics step toward a random point with x
 * from −2 to 2 at y 3. Its velocity equals the remaining offset, so it slows as it nears the
 * point. Within 0.2 of the point it bursts: ten bullet obstacles spawn in a ring around the point,
 * and the rocket is destroyed.
 */
using System.Collections.Generic;
using UnityEngine;

public class RocketObstalce : ObstacleEvent 
{
    [SerializeField]
    private Obstacle bullet;

    private Obstacle target;
    private bool lauched;

    Vector2 targetPos;

    public override void Load(Obstacle obstacle)
    {
        target = obstacle;
        targetPos = new Vector2 (Random.Range(-2f, 2f), 3);
    }

    private void FixedUpdate()
    {
        if (!lauched)
        if (target.Rb2D.position.y < -2f)
        {
            Lauch();
        }

        if (lauched)
        {
            target.Rb2D.velocity = (targetPos - target.Rb2D.position) * 1;
        }

        if(lauched)
        if(Vector2.Distance(target.Rb2D.position, targetPos) < 0.2f)
        {
            Explode();
        }
    }

    void Explode()
    {
        LauchBullet();
        target.DestroyObj();
    }

    void LauchBullet()
    {
        int count = 10;

        List<Obstacle> list = new List<Obstacle>();

        for (int i = 0; i < count; i ++)
        {
            var obj = GameObject.Instantiate (bullet.gameObject, transform.parent);
            var objCom = obj.GetComponent<Obstacle>();
            list.Add(objCom);
        }

        for(int i =0; i < count; i ++)
        {
            var obs = list[i];
            // Bullets sit at even angle steps of i / 10 of a turn, 36° apart, 0.5 from the point.
            // They fly outward at 1.4 with gravity on.
            float angle = (float)i / count;
            angle *= 360;
            angle *= Mathf.Deg2Rad;
            var v2 = new Vector2(Mathf.Cos(angle), Mathf.Sin(angle));

            var bulletPos = targetPos + v2.normalized * 0.5f;

            obs.Rb2D.position = bulletPos;
            obs.Rb2D.velocity = v2 * 1.4f;

            obs.Rb2D.gravityScale = 1;

            obs.OnSpaw();
        }
    }

    void Lauch()
    {
        lauched = true;
    }
}
