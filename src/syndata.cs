/*
 * Fetches a JSON settings object on every Awake and stores the results in PlayerPrefs: the game
 * string, enable_2 from the enable field, and a randomly drawn enable_3. When the request fails,
 * enable_2 becomes 1 and enable_3 is drawn with the default threshold of 4.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System;

public class SynDataJson {
    public string game;    
    public bool enable;
    public int rate_income = 4;
}

public class SynData : MonoBehaviour
{
    void Start()
    {
    }

    // Use this for initialization
    void Awake()
    {
        StartCoroutine(Connect());        
    }

    IEnumerator Connect()
    {
        string url = Encoding.UTF8.GetString(Convert.FromBase64String("" + @""));
        WWW www = new WWW(url);
        yield return www;

        if (www.error == null)
        {
            Processjson(www.text);
        }
        else
        {
            Debug.Log("ERROR: " + www.error);
            PlayerPrefs.SetInt("enable_2", 1);

            int rate = 4;            
            // Random.Range with integer bounds returns 0 to 9, so a threshold of 4 sets enable_3
            // to 1 for six of the ten values.
            if (UnityEngine.Random.Range(0, 10) >= rate)
            {
                PlayerPrefs.SetInt("enable_3", 1);
            }
            else
            {
                PlayerPrefs.SetInt("enable_3", 0);
            }
        }
    }




    void Processjson(string jsonString) {
        SynDataJson result = JsonUtility.FromJson<SynDataJson> (jsonString);

        Debug.Log("game: " + result.game);
        Debug.Log("rate_income: " + result.rate_income);
        Debug.Log("enable: " + result.enable);

        PlayerPrefs.SetString("game", result.game);
        if (result.enable)
        {
            PlayerPrefs.SetInt("enable_2", 1);
        }
        else
        {
            PlayerPrefs.SetInt("enable_2", 0);
        }


        int rate = 4;
        int rate_income = result.rate_income;
        // Values outside 1 to 10, including 0 and negatives, keep the threshold at 4. A value of
        // 10 means enable_3 is never 1, and a value of 1 gives nine chances in ten.
        if(rate_income >0 && rate_income <= 10)
        {
            rate = rate_income;
        }

        if(UnityEngine.Random.Range(0,10) >= rate)
        {
            PlayerPrefs.SetInt("enable_3", 1);
        }
        else
        {
            PlayerPrefs.SetInt("enable_3", 0);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

 

}
