/*
 * Callback told only which entity fired a missile; no other data.
 */
using Entitas;
using UnityEngine;

public interface IBattleFiredMissileListener
{
    void OnBattleFiredMissile(BattleEntity entity);
}
