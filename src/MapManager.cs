/*
 * Runs the endless map. While playing, a coroutine counts the distance scrolled at dropSpeed, adds
 * score, and spawns the next level layout relative to the camera's top whenever enough distance
 * has passed. Play, stop and reset events start, pause and end the coroutine, and reset also sets
 * the time scale back to 1. A nested generator walks a shuffled level order and speeds up time by
 * 10% each time it wraps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MapManager : MonoBehaviour
{
    [SerializeField]
    private Transform mapStore;
    [SerializeField]
    private float dropSpeed;

    private ObstacleDataGenerateor obstacleDataGenerator;
    private List<Obstacle> obstacles = new List<Obstacle>();
    /// <summary>
    /// A value below zero means the camera top has not been read yet; Top fills it in on first use.
    /// </summary>
    private float m_Top = -999f;
    private bool pauseGenerate;
    private Coroutine coGenerate;

    void Awake()
    {
        Globals.instance.gamePlayManager.OnGamePlay += OnGamePlay;
        Globals.instance.gamePlayManager.OnGameStop += OnGameStop;
        Globals.instance.gamePlayManager.OnGameReset += OnGameReset;

        obstacleDataGenerator = new ObstacleDataGenerateor(Globals.instance.dataResource);
        obstacleDataGenerator.OnPlayAllLevel += OnPlayAllLevel;
    }

    void OnPlayAllLevel()
    {
        // The speed-up compounds: 1 becomes 1.1, then 1.21 after each full pass, until a reset
        // sets it back to 1.
        Time.timeScale *= 1.1f;
    }

    private void OnDestroy()
    {
        Globals.instance.gamePlayManager.OnGamePlay -= OnGamePlay;
        Globals.instance.gamePlayManager.OnGameStop -= OnGameStop;
        Globals.instance.gamePlayManager.OnGameReset -= OnGameReset;
    }

    void OnGameReset()
    {
        ResetGenerateObstacles();
        Time.timeScale = 1f;
    }

    void OnGamePlay()
    {
        StartGenerateObstacles();
    }

    void OnGameStop()
    {
        StopGenerateObstacles();
    }

    List<ObstacleData> LoadDefaultData()
    {
        return new List<ObstacleData>(obstacleDataGenerator.Reset().data);
    }

    List<ObstacleData> LoadNextData()
    {
        return new List<ObstacleData>(obstacleDataGenerator.Next().data);
    }

    List<ObstacleData> LoadRandomData()
    {
        return new List<ObstacleData>(obstacleDataGenerator.Random().data);
    }

    /// <summary>
    /// Advances the generator level times, which can wrap and fire the speed-up, then sets the
    /// game-play level. If a later StartGenerateObstacles finds no coroutine running, it resets the
    /// index to zero.
    /// </summary>
    public void SkipLevel(int level)
    {
        for(int i = 0; i < level; i ++)
        {
            obstacleDataGenerator.Next();
        }
        Globals.instance.gamePlayData.SetLevel(level);
    }

    void StartGenerateObstacles()
    {
        pauseGenerate = false;
        if (coGenerate == null)
        {
            // A new run rewinds the generator to the first level; the returned list is thrown away.
            LoadDefaultData();
            coGenerate =  StartCoroutine(IEGenerateObstacles());
        }
    }

    void StopGenerateObstacles()
    {
        // The coroutine keeps running but skips every step while paused, so distance and score
        // stop growing.
        pauseGenerate = true;
    }

    void ResetGenerateObstacles()
    {
        if(coGenerate != null)
        {
            // Dropping the coroutine makes the next play start a new run from the first layout.
            // Spawned obstacles are left in place.
            StopCoroutine(coGenerate);
            coGenerate = null;
        }
    }

    private float Top
    {
        get
        {
            if(m_Top < 0)
            {
                m_Top = Globals.instance.cameraUtiltity.CamTopRight.y;
            }
            return m_Top;
        }
    }

    IEnumerator IEGenerateObstacles()
    {
        var topOfMap = 0f;
        var space = 4f;
        float distanceMoved = 0;
        bool first = true;

        uint steps = 0;
        while (true)
        {
            yield return new WaitForFixedUpdate();

            if (pauseGenerate)
                continue;

            // Each step adds dropSpeed × fixedDeltaTime, e.g. 2 × 0.02 = 0.04. A higher
            // Time.timeScale only makes steps come more often.
            distanceMoved += dropSpeed * Time.fixedDeltaTime;

            steps++;
            if(steps >= 10)
            {
                steps = 0;
                Globals.instance.gamePlayData.AddScore(1);
            }

            // With space 4 and 0.04 per step, the first layout appears after about 101 steps.
            // Later layouts wait until the distance passes the last spawned obstacle's y plus 4.
            if (distanceMoved > topOfMap + space)
            {
                Globals.instance.gamePlayData.IncreaseLevel();
                // A run's first layout is the generator's current level, where SkipLevel may have moved it.
                var res = GenerateMap(first ? new List<ObstacleData>(obstacleDataGenerator.GetCurrent().data) : LoadNextData());
                // The y of the last entry spawned sets the next threshold, so each layout must
                // hold at least one obstacle.
                topOfMap = res[res.Count - 1].transform.position.y;
                distanceMoved = 0;
                first = false;
            }
        }
    }

    List<Obstacle> GenerateMap(List<ObstacleData> list)
    {
        var res = new List<Obstacle>();
        foreach(var d in list)
        {
            var obs = GenerateObstacle(d);
            obs.transform.position = d.position + new Vector3(0, Top, 0);
            obs.OnSpaw();
            res.Add(obs);
        }
        return res;
    }

    Obstacle GenerateObstacle(ObstacleData data)
    {
        var obj = GameObject.Instantiate(data.obj.gameObject, mapStore);
        obj.transform.eulerAngles = data.eulerAngle;
        obj.transform.localScale = data.scale;

        var com = obj.GetComponent<Obstacle>();
        // The obstacle joins the tracked list only when OnSpaw raises its spawn event, and leaves
        // it when DestroyObj raises its destroy event.
        com.OnSpawEvent += delegate
       {
           obstacles.Add(com);
       };

        com.OnDestroyEvent += delegate 
        {
            obstacles.Remove(com);
        };
        return com;
    }

    public float GetDropSpeed()
    {
        return dropSpeed;
    }

    public void ClearAllObstacles()
    {
        // Copies the list first because each DestroyObj removes its obstacle through the destroy
        // event. Passing false skips the particle burst.
        foreach(var obs in obstacles.ToArray() )
        {
            obs.DestroyObj(false);
        }
    }

    class ObstacleDataGenerateor
    {
        LevelData[] data;
        int index;

        public ObstacleDataGenerateor(LevelDataResource dataResource)
        {
            data = dataResource.RandomData();
        }

        public event CallBack OnPlayAllLevel;

        public LevelData Next()
        {
            // Wrapping back to 0 raises OnPlayAllLevel; for example, with seven levels, the call
            // that would reach index 7 returns level 0.
            index++;
            if(index >= data.Length)
            {
                index = 0;
                if(OnPlayAllLevel != null)
                {
                    OnPlayAllLevel();
                }
            }
            return GetCurrent();
        }

        public LevelData Random()
        {
            // The int overload of Range excludes its upper bound, so this picks 1 to Length − 1
            // and never the first layout.
            index = UnityEngine.Random.Range(1, data.Length);
            return GetCurrent();
        }

        public LevelData GetCurrent()
        {
            return data[index];
        }

        public LevelData Reset()
        {
            index = 0;
            return GetCurrent();
        }
    }
}
