/*
 * Shared constants for battle time, dungeon and item ids, effect prefab names, room grades and the
 * opening story.
 */
namespace GameConsts
{
    public static class BattleConst
    {
        /// <summary>
        /// 3.4028235E+38f is float.MaxValue, so a timer set to it never runs out in practice.
        /// </summary>
        public const float UNLIMITED_TIME = 3.4028235E+38f;
    }

    public static class IncidentDungeonIDPrefixConst
    {
        /// <summary>
        /// Each incident prefix pairs a dungeon kind with the drop it gives: gold, crystal,
        /// essence.
        /// </summary>
        public const string Gold = "inci_dps_gold";
        public const string Crystal = "inci_slime_crystal";
        public const string Essence = "inci_def_essence";
    }
        
    public static class ItemIDConst
    {
        /// <summary>
        /// The arena ticket appears under three distinct strings for item, market product and
        /// product list; changing one does not change the others.
        /// </summary>
        public const string ItemID_ArenaTicket = "ARENA_TICKET";
    }

    public static class MarketPrdIDConst
    {
        public const string MarketPrdID_ArenaTicket = "ARENA_TICKET_1";
    }

    public static class MarketPrdListIDConst
    {
        public const string MarketPrdListID_ArenaTicket = "ARENA_TICKET_A0_S0_E0_V0";
    }

    public static class PrefabID
    {
        /// <summary>
        /// Effect prefab names; the hit variants cover normal, critical and shield hits.
        /// </summary>
        public const string EFF_DEATH = "death";
        public const string EFF_MELEE_HIT = "damage_001";
        public const string EFF_MELEE_CRI = "damage_critical";
        public const string EFF_SHIELD_HIT = "shield_damage_blue_001";

        public const string EFF_LEVEL_UP = "level_up";
        public const string REWARD_AETHER = "RewardAether";
    }

    public static class Room
    {
        /// <summary>
        /// Incident and eclipse rooms both use grade 0 and level 1.
        /// </summary>
        public const int GradeForIncident = 0;
        public const int LevelForIncident = 1;

        public const int GradeForEclipse = 0;
        public const int LevelForEclipse = 1;
    }

    public static class Story
    {
        /// <summary>
        /// Story id for the first chapter's opening.
        /// </summary>
        public const string OpeningStory = "StoryCh01_01_R";
    }

}
