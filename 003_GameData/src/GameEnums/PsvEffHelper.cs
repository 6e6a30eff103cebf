/*
 * Decides whether a passive effect applies. One check compares a content type with the leading
 * text of a party ID, and another compares a unit's specialty and region with a use type. A third
 * marks which parent types count as ubiquitous, and a lazily built cache holds the names of the
 * PartyType values. The checks keep no state, and the name cache is their only shared data.
 */
using System.Linq;
using System.Collections.Generic;
using GameEnums;
using GameData.JsonObject;

namespace GameEnums
{

    public static class PsvEffHelper
    {

        #region static methods

        /// <summary>
        /// Filled on the first call to GetPartyTypeStrs, and the same list instance is returned to
        /// every caller after that.
        /// </summary>
        private static List<string> _partyTypeStrs = null;
        public static List<string> GetPartyTypeStrs()
        {
            // Enum.GetValues orders values by their underlying numbers, so the strings follow that
            // numeric order.
            if (_partyTypeStrs == null)
                _partyTypeStrs = System.Enum.GetValues(typeof(PartyType)).Cast<PartyType>().Select((PartyType partyType) => partyType.ToString()).ToList();
            return _partyTypeStrs;
        }

        /// <summary>
        /// Only RELIC, RELIC_SET, EMBASSY_SKILL and EMBASSY_SKILL_BONUS return true, and every
        /// other parent type returns false.
        /// </summary>
        public static bool IsPsvEffParentTypeUbiquitous(PassiveEffectParentType parentType)
        {
            return (parentType == PassiveEffectParentType.RELIC
                || parentType == PassiveEffectParentType.RELIC_SET
                || parentType == PassiveEffectParentType.EMBASSY_SKILL
                || parentType == PassiveEffectParentType.EMBASSY_SKILL_BONUS);
        }

        /// <summary>
        /// Matches the party ID's leading text to the content type. COLOSSEUM accepts any party ID,
        /// and NM_ALLY and NM_ENEMY both need the "Nightmare" prefix. For example, IDLE with
        /// "Idle_01" passes, while IDLE with "Room_01" fails every test and returns false.
        /// paramPartyID is read only when the content type is one of the prefix-checked ones, and a
        /// null ID there throws on StartsWith.
        /// </summary>
        public static bool IsPsvEffContentTypeValid(PsvEffContentType contentType, string paramPartyID)
        {
            if (contentType == PsvEffContentType.COLOSSEUM)
                return true;
            if (contentType == PsvEffContentType.IDLE && paramPartyID.StartsWith("Idle"))
                return true;
            if (contentType == PsvEffContentType.ROOM && paramPartyID.StartsWith("Room"))
                return true;
            if (contentType == PsvEffContentType.ABYSS && paramPartyID.StartsWith("Abyss"))
                return true;
            if (contentType == PsvEffContentType.ASSAULT && paramPartyID.StartsWith("Assault"))
                return true;
            if (contentType == PsvEffContentType.CLASH && paramPartyID.StartsWith("Clash"))
                return true;
            if (contentType == PsvEffContentType.INCIDENT_DPS && paramPartyID.StartsWith("IncidentDps"))
                return true;
            if (contentType == PsvEffContentType.INCIDENT_SLIME && paramPartyID.StartsWith("IncidentSlime"))
                return true;
            if (contentType == PsvEffContentType.INCIDENT_DEF && paramPartyID.StartsWith("IncidentDef"))
                return true;
            if (contentType == PsvEffContentType.NM_ALLY && paramPartyID.StartsWith("Nightmare"))
                return true;

            // The last test is part of the return statement, so any pair that nothing above
            // matched ends here as false.
            return contentType == PsvEffContentType.NM_ENEMY && paramPartyID.StartsWith("Nightmare");
        }

        /// <summary>
        /// Restrictions are checked one after another, and the first one that fails returns false.
        /// gdUnit is read only when useType has a check below. A use type with no check, such as
        /// PARTY_ALL, falls through to true.
        /// </summary>
        public static bool IsPsvEffUseTypeValid(PsvEffUseType useType, Unit gdUnit)
        {
            // S_ use types need the unit's specialty to match exactly.
            if (useType == PsvEffUseType.S_TNK)
            {
                if (gdUnit.Specialty != Specialty.TNK)
                    return false;
            }
            if (useType == PsvEffUseType.S_FLEX)
            {
                if (gdUnit.Specialty != Specialty.FLEX)
                    return false;
            }
            if (useType == PsvEffUseType.S_SPT)
            {
                if (gdUnit.Specialty != Specialty.SPT)
                    return false;
            }

            // R_ use types need the unit's region to match exactly, and R_GOLDEN compares against
            // Region.GOLDENDRAGON.
            if (useType == PsvEffUseType.R_ROYAL)
            {
                if (gdUnit.Region != Region.ROYAL)
                    return false;
            }
            if (useType == PsvEffUseType.R_UNDERDOG)
            {
                if (gdUnit.Region != Region.UNDERDOG)
                    return false;
            }
            if (useType == PsvEffUseType.R_DEL)
            {
                if (gdUnit.Region != Region.DEL)
                    return false;
            }
            if (useType == PsvEffUseType.R_BAZ)
            {
                if (gdUnit.Region != Region.BAZ)
                    return false;
            }
            if (useType == PsvEffUseType.R_PORT)
            {
                if (gdUnit.Region != Region.PORT)
                    return false;
            }
            if (useType == PsvEffUseType.R_GOLDEN)
            {
                if (gdUnit.Region != Region.GOLDENDRAGON)
                    return false;
            }
            if (useType == PsvEffUseType.R_OUTLAW)
            {
                if (gdUnit.Region != Region.OUTLAW)
                    return false;
            }

            // RS_ use types need both region and specialty to match. For example, RS_BAZ_SPT
            // passes a BAZ SPT unit but rejects a BAZ TNK unit or a DEL SPT unit.
            if (useType == PsvEffUseType.RS_ROYAL_TNK)
            {
                if (gdUnit.Region != Region.ROYAL || gdUnit.Specialty != Specialty.TNK)
                    return false;
            }
            if (useType == PsvEffUseType.RS_ROYAL_SPT)
            {
                if (gdUnit.Region != Region.ROYAL || gdUnit.Specialty != Specialty.SPT)
                    return false;
            }
            if (useType == PsvEffUseType.RS_ROYAL_FLEX)
            {
                if (gdUnit.Region != Region.ROYAL || gdUnit.Specialty != Specialty.FLEX)
                    return false;
            }
            if (useType == PsvEffUseType.RS_UNDERDOG_TNK)
            {
                if (gdUnit.Region != Region.UNDERDOG || gdUnit.Specialty != Specialty.TNK)
                    return false;
            }
            if (useType == PsvEffUseType.RS_UNDERDOG_SPT)
            {
                if (gdUnit.Region != Region.UNDERDOG || gdUnit.Specialty != Specialty.SPT)
                    return false;
            }
            if (useType == PsvEffUseType.RS_UNDERDOG_FLEX)
            {
                if (gdUnit.Region != Region.UNDERDOG || gdUnit.Specialty != Specialty.FLEX)
                    return false;
            }
            if (useType == PsvEffUseType.RS_BAZ_TNK)
            {
                if (gdUnit.Region != Region.BAZ || gdUnit.Specialty != Specialty.TNK)
                    return false;
            }
            if (useType == PsvEffUseType.RS_BAZ_SPT)
            {
                if (gdUnit.Region != Region.BAZ || gdUnit.Specialty != Specialty.SPT)
                    return false;
            }
            if (useType == PsvEffUseType.RS_BAZ_FLEX)
            {
                if (gdUnit.Region != Region.BAZ || gdUnit.Specialty != Specialty.FLEX)
                    return false;
            }
            if (useType == PsvEffUseType.RS_DEL_TNK)
            {
                if (gdUnit.Region != Region.DEL || gdUnit.Specialty != Specialty.TNK)
                    return false;
            }
            if (useType == PsvEffUseType.RS_DEL_SPT)
            {
                if (gdUnit.Region != Region.DEL || gdUnit.Specialty != Specialty.SPT)
                    return false;
            }
            if (useType == PsvEffUseType.RS_DEL_FLEX)
            {
                if (gdUnit.Region != Region.DEL || gdUnit.Specialty != Specialty.FLEX)
                    return false;
            }
            if (useType == PsvEffUseType.RS_GOLDENDRAGON_TNK)
            {
                if (gdUnit.Region != Region.GOLDENDRAGON || gdUnit.Specialty != Specialty.TNK)
                    return false;
            }
            if (useType == PsvEffUseType.RS_GOLDENDRAGON_SPT)
            {
                if (gdUnit.Region != Region.GOLDENDRAGON || gdUnit.Specialty != Specialty.SPT)
                    return false;
            }
            if (useType == PsvEffUseType.RS_GOLDENDRAGON_FLEX)
            {
                if (gdUnit.Region != Region.GOLDENDRAGON || gdUnit.Specialty != Specialty.FLEX)
                    return false;
            }
            if (useType == PsvEffUseType.RS_PORT_TNK)
            {
                if (gdUnit.Region != Region.PORT || gdUnit.Specialty != Specialty.TNK)
                    return false;
            }
            if (useType == PsvEffUseType.RS_PORT_SPT)
            {
                if (gdUnit.Region != Region.PORT || gdUnit.Specialty != Specialty.SPT)
                    return false;
            }
            if (useType == PsvEffUseType.RS_PORT_FLEX)
            {
                if (gdUnit.Region != Region.PORT || gdUnit.Specialty != Specialty.FLEX)
                    return false;
            }
            if (useType == PsvEffUseType.RS_OUTLAW_TNK)
            {
                if (gdUnit.Region != Region.OUTLAW || gdUnit.Specialty != Specialty.TNK)
                    return false;
            }
            if (useType == PsvEffUseType.RS_OUTLAW_SPT)
            {
                if (gdUnit.Region != Region.OUTLAW || gdUnit.Specialty != Specialty.SPT)
                    return false;
            }
            if (useType == PsvEffUseType.RS_OUTLAW_FLEX)
            {
                if (gdUnit.Region != Region.OUTLAW || gdUnit.Specialty != Specialty.FLEX)
                    return false;
            }

            // NO_R_ use types reverse the test: they reject one region and accept a unit from any
            // other region.
            if (useType == PsvEffUseType.NO_R_ROYAL)
            {
                if (gdUnit.Region == Region.ROYAL)
                    return false;
            }
            if (useType == PsvEffUseType.NO_R_UNDERDOG)
            {
                if (gdUnit.Region == Region.UNDERDOG)
                    return false;
            }
            if (useType == PsvEffUseType.NO_R_DEL)
            {
                if (gdUnit.Region == Region.DEL)
                    return false;
            }
            if (useType == PsvEffUseType.NO_R_BAZ)
            {
                if (gdUnit.Region == Region.BAZ)
                    return false;
            }
            if (useType == PsvEffUseType.NO_R_GOLDEN)
            {
                if (gdUnit.Region == Region.GOLDENDRAGON)
                    return false;
            }
            if (useType == PsvEffUseType.NO_R_PORT)
            {
                if (gdUnit.Region == Region.PORT)
                    return false;
            }

            // Reached when no check above rejected the unit, which includes every use type this
            // method never tests.
            return true;
        }

        #endregion

    }
}
