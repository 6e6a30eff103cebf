/*
 * Callback told only which entity received the UnitFear event; no other data.
 */
using Entitas;
using UnityEngine;
using Battle;

public interface IBattleEventUnitFearListener
{
    void OnBattleEventUnitFear(BattleEntity entity);
}
