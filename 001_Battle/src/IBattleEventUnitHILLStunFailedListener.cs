/*
 * Callback told only which entity received the UnitHILLStunFailed event; no other data.
 */
using Entitas;
using UnityEngine;
using Battle;

public interface IBattleEventUnitHILLStunFailedListener
{
    void OnBattleEventUnitHILLStunFailed(BattleEntity entity);
}
