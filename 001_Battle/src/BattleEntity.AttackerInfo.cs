public sealed partial class BattleEntity : Entitas.Entity {

    /// <summary>
    /// Attaches the attacker snapshot at component index 50: ids, unit data, active skill IDs,
    /// final offensive stats, team, art info and last position and facing. Entitas AddComponent
    /// raises an error if index 50 is already attached, so call ReplaceBattleAttackerInfo when a
    /// snapshot may already exist.
    /// </summary>
    public void AddBattleAttackerInfo(int newEid, int newWorldEid, GameData.JsonObject.Unit newGDUnit, System.Collections.Generic.List<System.String> newCurrentActiveSkillIDs, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newFinalAD, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newFinalAP, CodeStage.AntiCheat.ObscuredTypes.ObscuredLong newFinalHP, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newFinalCriRate, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newFinalCriDmg, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newFinalADHit, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newFinalAPHit, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newFinalADPene, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newFinalAPPene, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newFinalADIgnoreDef, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newFinalAPIgnoreDef, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newFinalADAmp, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newFinalAPAmp, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newADRate, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newAPRate, GameEnums.TeamType newTeam, Views.UnitArtInfo newUnitArtInfo, System.Numerics.Vector2 newLastPosition, GameEnums.DirX newLastFaceDir, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newIncidentGroupIndex) {
        // Index 50 must match the slot used by ReplaceBattleAttackerInfo and
        // RemoveBattleAttackerInfo; if it changes in only one place, the other methods would
        // overwrite or remove a different component.
        var index = 50;
        // CreateComponent can hand back a pooled AttackerInfoComponent that was used before. Every
        // field is therefore assigned below, so none keeps a value from its previous owner.
        var component = (Battle.AttackerInfoComponent)CreateComponent(index, typeof(Battle.AttackerInfoComponent));
        component.Eid = newEid;
        component.WorldEid = newWorldEid;
        component.GDUnit = newGDUnit;
        component.currentActiveSkillIDs = newCurrentActiveSkillIDs;
        // Stats stay in their anti-cheat wrappers (ObscuredFloat, and ObscuredLong for FinalHP);
        // nothing here unwraps or converts them.
        component.FinalAD = newFinalAD;
        component.FinalAP = newFinalAP;
        component.FinalHP = newFinalHP;
        component.FinalCriRate = newFinalCriRate;
        component.FinalCriDmg = newFinalCriDmg;
        component.FinalADHit = newFinalADHit;
        component.FinalAPHit = newFinalAPHit;
        component.FinalADPene = newFinalADPene;
        component.FinalAPPene = newFinalAPPene;
        component.FinalADIgnoreDef = newFinalADIgnoreDef;
        component.FinalAPIgnoreDef = newFinalAPIgnoreDef;
        component.FinalADAmp = newFinalADAmp;
        component.FinalAPAmp = newFinalAPAmp;
        component.ADRate = newADRate;
        component.APRate = newAPRate;
        component.Team = newTeam;
        component.UnitArtInfo = newUnitArtInfo;
        component.LastPosition = newLastPosition;
        component.LastFaceDir = newLastFaceDir;
        component.IncidentGroupIndex = newIncidentGroupIndex;
        // The component is attached only after all fields are set, so systems reacting to the add
        // never see a half-filled snapshot.
        AddComponent(index, component);
    }

    /// <summary>
    /// Takes the same arguments as AddBattleAttackerInfo but works whether or not index 50 is
    /// present. Entitas ReplaceComponent adds the component when it is absent; otherwise it swaps
    /// in the new instance and returns the old one to the pool.
    /// </summary>
    public void ReplaceBattleAttackerInfo(int newEid, int newWorldEid, GameData.JsonObject.Unit newGDUnit, System.Collections.Generic.List<System.String> newCurrentActiveSkillIDs, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newFinalAD, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newFinalAP, CodeStage.AntiCheat.ObscuredTypes.ObscuredLong newFinalHP, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newFinalCriRate, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newFinalCriDmg, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newFinalADHit, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newFinalAPHit, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newFinalADPene, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newFinalAPPene, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newFinalADIgnoreDef, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newFinalAPIgnoreDef, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newFinalADAmp, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newFinalAPAmp, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newADRate, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newAPRate, GameEnums.TeamType newTeam, Views.UnitArtInfo newUnitArtInfo, System.Numerics.Vector2 newLastPosition, GameEnums.DirX newLastFaceDir, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newIncidentGroupIndex) {
        var index = 50;
        // A new component is built rather than editing the attached one, so the replace event
        // carries a separate instance holding the new values.
        var component = (Battle.AttackerInfoComponent)CreateComponent(index, typeof(Battle.AttackerInfoComponent));
        component.Eid = newEid;
        component.WorldEid = newWorldEid;
        component.GDUnit = newGDUnit;
        component.currentActiveSkillIDs = newCurrentActiveSkillIDs;
        component.FinalAD = newFinalAD;
        component.FinalAP = newFinalAP;
        component.FinalHP = newFinalHP;
        component.FinalCriRate = newFinalCriRate;
        component.FinalCriDmg = newFinalCriDmg;
        component.FinalADHit = newFinalADHit;
        component.FinalAPHit = newFinalAPHit;
        component.FinalADPene = newFinalADPene;
        component.FinalAPPene = newFinalAPPene;
        component.FinalADIgnoreDef = newFinalADIgnoreDef;
        component.FinalAPIgnoreDef = newFinalAPIgnoreDef;
        component.FinalADAmp = newFinalADAmp;
        component.FinalAPAmp = newFinalAPAmp;
        component.ADRate = newADRate;
        component.APRate = newAPRate;
        component.Team = newTeam;
        component.UnitArtInfo = newUnitArtInfo;
        component.LastPosition = newLastPosition;
        component.LastFaceDir = newLastFaceDir;
        component.IncidentGroupIndex = newIncidentGroupIndex;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Detaches the snapshot at index 50. Entitas RemoveComponent raises an error if the entity
    /// does not have it.
    /// </summary>
    public void RemoveBattleAttackerInfo() {
        RemoveComponent(50);
    }
}
