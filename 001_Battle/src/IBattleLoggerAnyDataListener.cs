/*
 * Callback for logger data on any entity, given an integer level.
 */
using Entitas;
using UnityEngine;
using Battle;

public interface IBattleLoggerAnyDataListener
{
    void OnBattleLoggerAnyData(BattleEntity entity, int level);
}
