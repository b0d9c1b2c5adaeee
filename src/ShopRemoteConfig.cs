using UnityEngine;

/// <summary>
/// Remote shop settings parsed by JsonUtility; the field names match the JSON keys.
/// </summary>
[System.Serializable]
public class ShopRemoteConfig
{
	public string link_unlock;
	public int enable;
}
