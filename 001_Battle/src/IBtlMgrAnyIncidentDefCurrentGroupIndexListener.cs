/*
 * Declares a callback taking a BattleManagerEntity and a current group index as ObscuredInt.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

public interface IBtlMgrAnyIncidentDefCurrentGroupIndexListener
{
    void OnBtlMgrAnyIncidentDefCurrentGroupIndex(BattleManagerEntity entity, ObscuredInt value);
}
