/*
 * Asset holding one level layout: each entry names an obstacle prefab and the position, rotation
 * and scale it is spawned with.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "Level Data")]
public class LevelData : ScriptableObject
{
    public List<ObstacleData> data;
}

[System.Serializable]
public class ObstacleData
{
    public Obstacle obj;
    public Vector3 position;
    public Vector3 eulerAngle;
    public Vector3 scale;
}
