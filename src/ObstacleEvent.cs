/*
 * Base for obstacle behaviours. Obstacle calls Load on each one at spawn, and editor validation
 * re-runs the owning Obstacle's OnValidate so its event list stays current.
 */
using UnityEngine;

[RequireComponent(typeof(Obstacle))]
public abstract class ObstacleEvent : MonoBehaviour
{
    public abstract void Load(Obstacle obstacle);

    public void OnValidate()
    {
        UpdateValidateObstacle();
    }

    private void UpdateValidateObstacle()
    {
        var obs = GetComponent<Obstacle>();
        if (obs != null)
        {
            obs.OnValidate();
        }
    }
}
