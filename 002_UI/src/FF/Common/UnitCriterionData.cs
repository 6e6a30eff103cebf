
/*
 * Holds a unit's ID, region, faction, capability flags, rarity, level and order number as plain
 * public fields.
 */
namespace FF.Common
{
    public class UnitCriterionData
    {
        /// <summary>
        /// The defaults mark an unset unit: EntityID -1, region NONE and faction None, with flags
        /// false and numbers zero.
        /// </summary>
        public int EntityID = -1;
        public GameEnums.Region Region = GameEnums.Region.NONE;
        public GameEnums.Faction Faction = GameEnums.Faction.None;
        public bool IsDecomposable;
        public bool IsResetable;
        public bool IsConvertable;
        public bool IsExtractable;
        public bool IsAscendable;
        public bool IsReadyToAscend;
        public bool IsSearchable;
        public int Rarity;
        public int Level;
        public int FamilyOrderNumber;
    }
}
