using System;

namespace GameData.JsonObject
{
/// <summary>
/// Per-region level row holding point, slot and discount values.
/// </summary>
[ Serializable ]
public class EmbassyRegionLevel : BaseWithStringID
{
    public string region;
    public int    level;
    public int    point;
    
    /// <summary>
    /// gem market can be filled this much slots additionally to free slots count
    /// given by account level xp
    /// </summary>
    public int    marketSlot;
    public int    levelSyncSlot;
    public double marketDiscountRate;
}
}
