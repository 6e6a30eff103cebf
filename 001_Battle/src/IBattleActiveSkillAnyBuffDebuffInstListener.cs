/*
 * Callback for buff or debuff instance changes on any entity; the eight arguments after the entity
 * mirror BuffDebuffInstComponent's fields in order.
 */
using Entitas;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Battle;

public interface IBattleActiveSkillAnyBuffDebuffInstListener
{
    void OnBattleActiveSkillAnyBuffDebuffInst(BattleEntity entity, int ownerEID, string effectID, GameEnums.ActiveSkillEffectType buffType, GameEnums.StatTypeEnum statTypeEnum, GameEnums.StatApplyTypeEnum statApplyTypeEnum, ObscuredFloat duration, ObscuredFloat value, string effPrefab);
}
