using UnityEngine;

/// <summary>
/// The ad ids in use and how often each network's interstitial shows: on every game over count divisible by its
/// ratio.
/// </summary>
[CreateAssetMenu(fileName = "AdsConfigResources")]
public class AdsConfigResources : ScriptableObject
{
    [SerializeField]
    private AdsConfig config;
    public int admobRatio;
    public int vungleRatio;
    public int chartboostRatio;

    public AdsConfig CurrentConfig
    {
        get { return config; }
    }
}
