/*
 * Obstacle component holding its Rigidbody2D, SpriteRenderer and list of ObstacleEvent components.
 * OnSpaw loads each event with this obstacle, then raises OnSpawEvent. DestroyObj raises
 * OnDestroyEvent, optionally emits the explode particle, and destroys the object. Physics
 * collisions are passed on to OnHaveCollisionEnter subscribers. In the editor, OnValidate refills
 * the event list and the cached components from the GameObject.
 */
using System.Collections.Generic;
using UnityEngine;


[RequireComponent(typeof(Rigidbody2D))]
[RequireComponent(typeof(SpriteRenderer))]
public class Obstacle : MonoBehaviour
{
    [SerializeField]
    private List<ObstacleEvent> obstacleEvents;

    [SerializeField]
    private Rigidbody2D _rb2D;
    public Rigidbody2D Rb2D
    {
        get { return _rb2D; }
    }

    [SerializeField]
    private SpriteRenderer _spriteRenderer;
    public SpriteRenderer SpriteRenderer
    {
        get { return _spriteRenderer; }
    }

    public event CallBack OnSpawEvent;
    public event CallBack OnDestroyEvent;
    public event CollisionCallBack OnHaveCollisionEnter;
    public delegate void CollisionCallBack(Collision2D coll);

    public void OnSpaw()
    {
        // Events load in component order and null entries are skipped. Spawn listeners run only
        // after every event has loaded.
        foreach(var evt in obstacleEvents)
        {
            if (evt == null)
                continue;
            evt.Load(this);
        }

        if(OnSpawEvent != null)
        {
            OnSpawEvent();
        }
    }

    public void OnValidate()
    {
        LoadAllObstacleEvents();
        AssignCachedComponent();
    }

    private void AssignCachedComponent()
    {
        _rb2D = GetComponent<Rigidbody2D>();
        _spriteRenderer = GetComponent<SpriteRenderer>();
    }

    private void LoadAllObstacleEvents()
    {
        obstacleEvents = new List<ObstacleEvent>(gameObject.GetComponents<ObstacleEvent>());
    }

    public void DestroyObj(bool withParticle = true)
    {
        // Destroy listeners run first; for example, MapManager drops the obstacle from its tracked
        // list here.
        if (OnDestroyEvent != null)
        {
            OnDestroyEvent();
        }

        if (withParticle)
        {
            Globals.instance.obstacleExplodeParticle.Emmit(transform.position);
        }
        Destroy(gameObject);
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if(OnHaveCollisionEnter != null)
        {
            OnHaveCollisionEnter(collision);
        }
    }
}
