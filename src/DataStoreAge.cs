using UnityEngine;

/// <summary>
/// Keeps each value as JSON in PlayerPrefs under its key.
/// </summary>
public static class DataStoreAge
{
    public static T GetData<T>(string key, T defaultValue)
    {
        if (!PlayerPrefs.HasKey(key))
        {
            return defaultValue;
        }
        return JsonUtility.FromJson<T>(PlayerPrefs.GetString(key));
    }

    public static void SetData<T>(string key, T value)
    {
        PlayerPrefs.SetString(key, JsonUtility.ToJson(value));
    }

    public static void SaveData()
    {
        PlayerPrefs.Save();
    }
}
