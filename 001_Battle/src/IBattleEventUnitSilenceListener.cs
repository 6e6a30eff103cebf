/*
 * Callback told only which entity received the UnitSilence event; no other data.
 */
using Entitas;
using UnityEngine;
using Battle;

public interface IBattleEventUnitSilenceListener
{
    void OnBattleEventUnitSilence(BattleEntity entity);
}
