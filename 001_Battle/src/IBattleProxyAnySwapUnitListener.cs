/*
 * Callback for a unit swap through any proxy, given the team, retreating unit id and joining unit
 * id.
 */
using Entitas;
using UnityEngine;
using Battle;

public interface IBattleProxyAnySwapUnitListener
{
    void OnBattleProxyAnySwapUnit(BattleEntity entity, GameEnums.TeamType team, int retreatWorldUnitEid, int joinWorldUnitEid);
}
