/*
 * Callback for DotDamage changes on any entity; its seventeen arguments after the entity follow
 * DotDamageComponent's field order, AD and AP pairs included, ending with the attacker's team,
 * unit ID and HP-base flag.
 */
using Entitas;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Battle;

public interface IBattleActiveSkillAnyDotDamageListener
{
    void OnBattleActiveSkillAnyDotDamage(BattleEntity entity, int ownerEID, string effectID, GameEnums.ActiveSkillEffectType effectType, ObscuredFloat duration, ObscuredFloat dotValue, ObscuredFloat aDRate, ObscuredFloat aPRate, ObscuredFloat aDIgnoreDef, ObscuredFloat aPIgnoreDef, ObscuredFloat aDPene, ObscuredFloat aPPene, ObscuredFloat aDAmp, ObscuredFloat aPAmp, string effPrefab, GameEnums.TeamType attackerUnitTeam, string attackerUnitID, bool isHPBaseDot);
}
