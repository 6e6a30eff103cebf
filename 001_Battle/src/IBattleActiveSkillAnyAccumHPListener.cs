/*
 * Callback receiving an entity and its new AccumHP value whenever that changes.
 */
using Entitas;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Battle;

public interface IBattleActiveSkillAnyAccumHPListener
{
    void OnBattleActiveSkillAnyAccumHP(BattleEntity entity, ObscuredLong value);
}
