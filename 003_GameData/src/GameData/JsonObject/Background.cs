/*
 * Background row linking a prefab path, soundtrack ID and asset bundle path.
 */
using System;

namespace GameData.JsonObject
{
[ Serializable ]
public class Background : BaseWithStringID
{
    public string prefabPath;
    public string soundtrackID;
    public string abPath;
}
}
