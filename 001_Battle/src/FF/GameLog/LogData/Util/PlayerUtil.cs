/*
 * Reads the hero growth level and the highest main-dungeon zone from the world context for logs,
 * returning 1 for either whenever the read throws.
 */
using System;

namespace FF.GameLog.LogData.Util
{
    public static class PlayerUtil
    {
        public static int V_pl
        {
            get
            {
                try
                {
                    return Contexts.World.worldHeroGrowthLevel.Value;
                }
                catch (Exception) { return 1; }
            }
        }

        public static int V_maxStory
        {
            get
            {
                try
                {
                    return Contexts.World.worldMainDungeonZone.Zone;
                }
                catch (Exception)
                {
                    return 1;
                }
            }
        }
    }
}
