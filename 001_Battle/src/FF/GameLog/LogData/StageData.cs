/*
 * Builds a stage log record from one party: its power, one entry for each unit, and one effect
 * entry for each synergy with its count. SetCommonData does all of the filling and appends to the
 * lists, so a second call on the same object adds duplicate entries. The two string mappers turn a
 * room incident type into a party type or a category number for callers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FF.GameLog.LogData {
  [Serializable]
  public class StageData : PlayerGameData {
    public long party_power; // 파티 전투력

    public void SetCommonData (GameEnums.PartyType partyType) {
      var partyE = Contexts.World.GetUserParty(partyType);
      party_power = Contexts.WorldUnitHelperService.GetPartyPower(partyE);

      // party_data
      var infieldUnitEList = Contexts.World.GetInfieidUnitEntitiesInParty(partyType);
      var outfieldUnitEList = Contexts.World.GetOutfieidUnitEntitiesInParty(partyType);
      // Infield units are added before outfield units, so party_data keeps that order and each
      // entry records which group it came from.
      AddPartyData(infieldUnitEList, true);
      AddPartyData(outfieldUnitEList, false);

      // effect_data
      var synergies = Contexts.World.GetSynergyCountsFromUnitEids(partyE.worldPartyUnitEids.Value);
      // Each synergy key becomes one effect_data entry, paired with its count from the same
      // dictionary.
      foreach (var synergyId in synergies.Keys) {
        effect_data.Add(Util.CommonKeyDataUtil.GetEffectData(synergyId, synergies[synergyId]));
      }
    }

    private void AddPartyData (List<WorldEntity> unitEList, bool infield) {
      foreach (var unitEntity in unitEList) {
        party_data.Add(Util.CommonKeyDataUtil.GetPartyData(unitEntity, infield));
      }
    }

    public List<commonKeyData.party_data> party_data = new List<commonKeyData.party_data>();
    public List<commonKeyData.effect_data> effect_data = new List<commonKeyData.effect_data>();

    public GameEnums.PartyType GetPartyType (string roomInciType) {
      switch(roomInciType) {
        case "DPS_GOLD":
          return GameEnums.PartyType.IncidentDps;
        case "SLIME_CRYSTAL":
          return GameEnums.PartyType.IncidentSlime;
        case "DEF_ESSENCE":
          return GameEnums.PartyType.IncidentDef;
        // An unknown incident type falls back to IncidentDps, the same result as DPS_GOLD.
        default:
          return GameEnums.PartyType.IncidentDps;
      }
    }

    public int GetDungeonCategory (string roomInciType) {
      switch (roomInciType) {
        case "DPS_GOLD":
          return 1;
        case "SLIME_CRYSTAL":
          return 2;
        case "DEF_ESSENCE":
          return 3;
        // An unknown type gives -1 here, while GetPartyType falls back to the DPS party for the
        // same input.
        default:
          return -1;
      }
    }
  }
}
