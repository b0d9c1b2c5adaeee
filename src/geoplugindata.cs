/*
 * Sets the PlayerPrefs flag enable_1 to 0 only when a web service reports the country code "VN",
 * and to 1 otherwise. Awake starts Connect once per install, and Connect passes the downloaded
 * text to Processjson, which parses it into GeoData.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System;

public class GeoData {
    public string geoplugin_countryCode;
}

public class geoplugindata : MonoBehaviour
{

    // Use this for initialization
    void Awake()
    {
        // The flag is stored before the request, so a failed or interrupted request still leaves
        // 1, and later launches never retry.
        if(!PlayerPrefs.HasKey("enable_1"))
        {
            PlayerPrefs.SetInt("enable_1", 1);
            StartCoroutine(Connect());
        }
    }


    IEnumerator Connect()
    {   
        string url = Encoding.UTF8.GetString(Convert.FromBase64String(""+ @""));
        WWW www = new WWW(url);
        yield return www;

        if (www.error == null) {
            Processjson(www.text);            
        } else {
            Debug.Log ("ERROR: " + www.error);            
            PlayerPrefs.SetInt("enable_1", 1);
        }
    }

    void Processjson(string jsonString) {
        GeoData result = JsonUtility.FromJson<GeoData> (jsonString);                
        
        Debug.Log("this country is: " + result.geoplugin_countryCode);

        // A missing country code also counts as not "VN" and yields 1.
        if(result.geoplugin_countryCode != "VN")
        {
            PlayerPrefs.SetInt("enable_1", 1);            
        }  
        else
        {
            PlayerPrefs.SetInt("enable_1", 0);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
  
}
