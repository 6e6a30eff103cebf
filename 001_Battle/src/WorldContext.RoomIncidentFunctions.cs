/*
 * Keeps per-room incident state on world entities keyed by room ID, and combines it with game data
 * and VIP bonuses to work out how many times an incident may be played. GetRoomIncidentEntity
 * creates the entity on first lookup with an empty open ID, an add count of zero and a record of
 * zero, so every getter and setter can read those components without checking. The maximum play
 * count is the open instance's base count, plus a VIP bonus picked by incident type, plus extra
 * plays bought under the same open ID. The cost of the n-th extra play is read from a 1-based
 * position in the game data cost list.
 */
using Entitas;
using GameData.JsonObject;
using System;
using System.Collections.Generic;
using FF.Param;
using FENVOLIA.Backend;
using FF.Backend;
using FF.GameOpera.JsonObject;

public sealed partial class WorldContext
{

    #region Incident

    public WorldEntity GetRoomIncidentEntity(string roomID)
    {
        var entity = this.GetEntityWithWorldIncidentID(roomID);
        if (entity == null)
        {
            // Creating here means any lookup, even a read, leaves an entity behind for that room
            // ID, with defaults that make the add count and record read as zero.
            entity = this.CreateEntity();
            entity.AddWorldIncidentID(roomID);
            entity.AddWorldIncidentAdd(string.Empty, 0);
            entity.AddWorldIncidentRecord(0);
        }

        return entity;
    } // GetRoomIncidentEntity

    public int GetRoomIncidentMaxPlayCount(ContOpen oContOpen, string openID)
    {
        int result = GetRoomIncidentPlayCount(oContOpen, openID);
        // The early return means bought extra plays can never make an incident with no base plays
        // playable.
        if (result == 0)
            return 0; // 원래부터 플레이 불가

        string roomID = oContOpen.cmTypeID;
        // For example, a base of 3 plus a VIP bonus of 1 gives 4, and 2 extra plays bought under
        // the same open ID make the result 6.
        result = result + GetRoomIncidentAddCount(roomID, openID);
        return result;
    }

    public int GetRoomIncidentPlayCount(ContOpen oContOpen, string openID)
    {
        // A zero base returns before the VIP bonus is added, which keeps a closed incident at
        // zero.
        if (oContOpen.cmPlayCnt == 0)
            return 0;

        string roomID = oContOpen.cmTypeID;
        int result = oContOpen.cmPlayCnt;

        var curVip = Contexts.World.VipLevel;
        if(curVip != null) {
            // Game data is read only when a VIP level exists. The incident type string picks which
            // VIP bonus applies, and any other type adds nothing.
            var gdIncident = Contexts.GameData.Get<RoomIncident>(roomID);
            var incidentType = gdIncident.type;

            switch (incidentType)
            {
                case "DPS_GOLD":
                    result = result + curVip.IncidentGoldAddmission;
                    break;
                case "SLIME_CRYSTAL":
                    result = result + curVip.IncidentCrystalAddmission;
                    break;
                case "DEF_ESSENCE":
                    result = result + curVip.IncidentEssenceAddmission;
                    break;
                default:
                    break;
            } // switch
        }

        return result;
    } // GetRoomIncidentPlayCount

    public int GetRoomIncidentRecord(string roomID)
    {
        var entity = GetRoomIncidentEntity(roomID);
        return entity.worldIncidentRecord.Record;
    }

    public int GetRoomIncidentAddCount(string roomID, string openID)
    {
        var entity = GetRoomIncidentEntity(roomID);

        // The stored count belongs to one open ID only, so counts bought under an earlier open ID
        // stop counting once a new one is in effect.
        if (entity.worldIncidentAdd.OpenID != openID)
            return 0; //기존의 openID가 아니면 0.

        return entity.worldIncidentAdd.Count;
    } // GetRoomIncidentAddCount

    public void SetRoomIncidentAddCount(string roomID, string openID, int addCount)
    {
        var entity = this.GetRoomIncidentEntity(roomID);
        // Open ID and count are replaced together, so storing a count for a new open ID discards
        // the count kept for the previous one.
        entity.ReplaceWorldIncidentAdd(openID, addCount);
    } // SetRoomIncidentAddCount

    public int GetRoomIncidentAddCountMax(string roomID)
    {
        return Contexts.GameData.Get<RoomIncident>(roomID).maxAddCount;
    } // GetRoomIncidentAddCountMax

    public List<ValuPerNumber> GetRoomIncidentAddCosts(string roomID)
    {
        return Contexts.GameData.Get<RoomIncident>(roomID).ListAddCostVPN;
    } // GetRoomIncidentAddCosts

    public ValuPerNumber GetRoomIncidentAddCost(string roomID, int addCount)
    {
        var incidentData = Contexts.GameData.Get<RoomIncident>(roomID);
        // addCount is 1-based. With three costs in the list, 1 to 3 are valid and 1 reads index 0,
        // while 0 or 4 throws.
        if (addCount < 1 || addCount > incidentData.ListAddCostVPN.Count)
        {
            throw new FFException("Invalid Incident AddCount for " + roomID);
        } // if

        return incidentData.ListAddCostVPN[addCount - 1];
    } // GetRoomIncidentAddCost
    #endregion Incident

} // WorldContext.RoomIncidentFunctions
