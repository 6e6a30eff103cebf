/*
 * Callback told only which entity the Destroyed event concerns; no other data.
 */
using Entitas;
using UnityEngine;

public interface IBattleDestroyedListener
{
    void OnBattleDestroyed(BattleEntity entity);
}
