/*
 * Declares a callback taking a BattleManagerEntity and a slime count as ObscuredInt.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

public interface IBtlMgrAnyIncidentSlimeCountListener
{
    void OnBtlMgrAnyIncidentSlimeCount(BattleManagerEntity entity, ObscuredInt value);
}
