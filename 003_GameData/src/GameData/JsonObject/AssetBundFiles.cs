/*
 * Serializable record carrying a single client hash string for asset bundle files.
 */
using System;

namespace GameData.JsonObject
{

[Serializable]
public class AssetBundFiles
{
    public string cliHash;
}
}
