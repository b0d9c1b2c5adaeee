/*
 * Asset listing every level layout. RandomData returns them in blocks of five, kept in stored
 * block order, with each block reordered among itself, plus a final shorter block for any
 * remainder.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "LevelData Resouce")]
public class LevelDataResource : ScriptableObject
{
    public LevelData[] data;

    public LevelData[] RandomData()
    {
        var rs = new List<LevelData>();
        var buff = new List<LevelData>();
        foreach(var d in data)
        {


            buff.Add(d);
            // Seven layouts, for example, give a block of five and then a block of two. No layout
            // moves outside its block.
            if(buff.Count >= 5)
            {
                buff.Sort((d1, d2) => 
                {
                    return Random.Range(-1, 2);
                });
                rs.AddRange(buff);
                buff.Clear();
            }
        }

        buff.Sort((d1, d2) =>
        {
            return Random.Range(-1, 2);
        });
        rs.AddRange(buff);
        buff.Clear();

        return rs.ToArray();
    }
}
