/*
 * Declares a world-instance service that creates, groups and destroys WorldEntity records for user
 * and enemy units, their parties, gears, relics, passive effects and token units, and that applies
 * lists of FF.Res.WIChange. Units and parties are linked by string party IDs: a unit entity joins
 * a user or enemy party by ID, and parties are fetched or destroyed by the same ID. A second
 * interface reads relic levels and offers from relic entities.
 */
using System.Numerics;
using System.Collections.Generic;
using FF;
using FF.EntitasBase.ViewInterface;
using FF.Res;
using GameData.JsonObject;

namespace World {
    public interface IWorldInstService {
        WorldEntity CreateWorldInstUserUnit(FF.Res.Unit unit);

        WorldEntity CreateWorldInstUnitMap(string unitID, int level, string partyType, List<string> activeIDs = null);

        /// <summary>
        /// gears and activeIDs default to null. C# bakes these defaults into each call site, and
        /// calls made through this interface use its defaults, not the implementing class's
        /// defaults.
        /// </summary>
        WorldEntity CreateWorldInstUserUnitForTestBattle(string unitID, int level, string partyType, FF.Res.Unit.Gears gears = null, List<string> activeIDs = null);

        // User Party

        WorldEntity CreateWorldInstUserParty(string partyID, List<string> unitGuids, bool initState = false);

        WorldEntity CreateWorldInstEmptyUserPartyForTestBattle(string partyID);

        /// <summary>
        /// Called with no argument, passes the string "Default" as partyID.
        /// </summary>
        WorldEntity GetUserParty(string partyID = "Default");

        bool IsUserPartyEmpty(string partyID);

        void JoinUserParty(WorldEntity unitE, string partyID);

        void ImmediateDestroyAllUserPartyWithType(string partyID);

        // Enemy Unit

        WorldEntity CreateWorldInstEnemyUnit(string unitID, int level, string partyType, FF.Res.Unit.Gears gears = null, List<string> activeIDs = null);

        // Enemy Party

        WorldEntity CreateWorldInstEnemyParty(string partyType, string subID = "");

        void JoinEnemyParty(WorldEntity unitE, string partyID);

        WorldEntity GetEnemyParty(string partyID);

        string GetEnemyPartyID(string partyID, string subID);

        void ImmediateDestroyAllEnemyPartyWithType(string partyID);

        // Unit Helper

        bool IsUnitInFieldParty(WorldEntity unitE);

        bool IsUnitInIdleParty(WorldEntity unitE);

        void LeaveFromAllButDefaultParty(WorldEntity unitE);

        /// <summary>
        /// Takes the party entity itself and a List&lt;int&gt; of unit entity ids, unlike the join
        /// methods, which take a party ID string.
        /// </summary>
        void UpdatePartyUnitEids(
            WorldEntity partyE,
            List<int> newUnitEids
        );

        // Gear

        WorldEntity CreateWorldInstGear(FF.Res.Gear gear, bool isUserOwned = false);

        // Relic

        WorldEntity CreateWorldInstRelic(FF.Res.Relic relic, bool isUserOwned = false);

        // Passive Effect

        List<WorldEntity> CreateWorldInstPassiveEffectInstForUnit(
            int ownerEid,
            GameEnums.PassiveEffectParentType passiveEffectParentType,
            string parentID,
            GameData.JsonObject.PassiveEffect gdPassiveEffect,
            string onlyForPartyID = null
        );

        /// <summary>
        /// Returns a list for several parties in one call. The global variant returns a single
        /// entity, and the unit variant adds an optional onlyForPartyID that defaults to null.
        /// </summary>
        List<WorldEntity> CreateWorldInstPassiveEffectInstForParties(
            List<WorldEntity> partyEs,
            GameEnums.PassiveEffectParentType passiveEffectParentType,
            string parentID,
            GameData.JsonObject.PassiveEffect gdPassiveEffect
        );

        WorldEntity CreateWorldInstPassiveEffectInstForGlobal(
            GameEnums.PassiveEffectParentType passiveEffectParentType,
            string parentID,
            GameData.JsonObject.PassiveEffect gdPassiveEffect
        );

        // Token
        WorldEntity CreateWorldInstTokenUnit(string unitID, int level, string partyID, GameEnums.TeamType team);

        // Destroy

        void DestroyWorldInstUnit(WorldEntity wiUnitE);
        
        void DestroyWorldInstAllGearsInUnit(WorldEntity wiUnitE);
        
        void DestroyWorldInstGear(WorldEntity wiGearE);

        void DestroyWorldInstRelic(WorldEntity wiRelicE);

        // Apply Change

        void ApplyChanges(List<FF.Res.WIChange> wiChanges);
    }

    /// <summary>
    /// Reads relic state from relic WorldEntity records: max level, whether it is reached, the
    /// expected next level given a list of material relic entities, the displayed relic guids, and
    /// whether offered relics are on sale.
    /// </summary>
    public interface IRelicHelperService {
        List<string> GetDisplayedRelicGuids();

        int GetRelicMaxLevel(WorldEntity relicEntity);

        int GetExpectingRelicNextLevel(
            WorldEntity relicEntity,
            List<WorldEntity> materialRelicEntities
        );

        bool IsRelicMaxLevel(WorldEntity relicEntity);

        bool IsOfferedRelicsOnSale();

    }
}
