/*
 * Asset bundle entry keyed by ID, describing name, dependencies, path, size and the platform and
 * version it was built for.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameData.JsonObject
{
[Serializable]
public class AssetBundleHash : BaseWithStringID
{
    public string buildID;
    public string name;
    public List<string> dependency;

    public string path;

    public string platform;
    public int    verMJ;
    public int    verMN1;
    public int    verMN2;
    public int    buildNo;
    public string hash;
    public long   size;

    /// <summary>
    /// Parsed from the hash string on every access; the result is not cached.
    /// </summary>
    public Hash128  Hash { get { return Hash128.Parse( hash ); } }
    
    

    /// <summary>
    /// True only when the platform, all three version parts and the build number match exactly.
    /// </summary>
    public bool IsFor( string abPlatform, int abVerMj, int abVerMn1, int abVerMn2, int abBuildNo )
    {
        return ( platform == abPlatform &&
                 verMJ    == abVerMj &&
                 verMN1   == abVerMn1 &&
                 verMN2   == abVerMn2 &&
                 buildNo  == abBuildNo );
    }
}
}
