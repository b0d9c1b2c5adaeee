/*
 * Skin asset whose id is its asset name, with an avatar and a cost.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Skin Data")]
public class SkinData : ScriptableObject
{
    public string Id
    {
        // Renaming the asset changes the id, so a stored CurrentSkinId would no longer match.
        get { return this.name; }
    }
    public Sprite avatar;
    public Cost cost;
}
