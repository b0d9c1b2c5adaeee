/*
 * Asset listing all shop skins, plus the default used before any choice is stored.
 */
using UnityEngine;
[CreateAssetMenu (fileName = "SkinDataResource")]
public class SkinDataResource: ScriptableObject
{
	public SkinData[] skins;
	public SkinData defaultSkin;
}
