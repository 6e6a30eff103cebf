/*
 * Callback for a portal state change, given the states it moved from and to.
 */
using Entitas;
using UnityEngine;

public interface IBattlePortalStateTransitionListener
{
    void OnBattlePortalStateTransition(BattleEntity entity, GameEnums.PortalState transitFrom, GameEnums.PortalState transitTo);
}
