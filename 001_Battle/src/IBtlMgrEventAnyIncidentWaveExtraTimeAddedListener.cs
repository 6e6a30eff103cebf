/*
 * Declares a callback taking a BattleManagerEntity and a float extra-time value.
 */
using Entitas;

public interface IBtlMgrEventAnyIncidentWaveExtraTimeAddedListener
{
    void OnBtlMgrEventAnyIncidentWaveExtraTimeAdded(BattleManagerEntity entity, float value);
}
