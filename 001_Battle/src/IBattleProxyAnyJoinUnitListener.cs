/*
 * Callback for a unit joining through any proxy, given the world unit id, slot index and team.
 */
using Entitas;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Battle;

public interface IBattleProxyAnyJoinUnitListener
{
    void OnBattleProxyAnyJoinUnit(BattleEntity entity, int worldUnitEid, ObscuredInt slotIdx, GameEnums.TeamType team);
}
