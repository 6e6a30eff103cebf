/*
 * Callback for protector instances on any entity, given owner, maximum protect count and duration.
 */
using Entitas;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Battle;

public interface IBattleAnyProtectorInstListener
{
    void OnBattleAnyProtectorInst(BattleEntity entity, int ownerEID, ObscuredInt maxProtectCount, ObscuredFloat duration);
}
