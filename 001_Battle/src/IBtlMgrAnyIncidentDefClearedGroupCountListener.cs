/*
 * Declares a callback taking a BattleManagerEntity and a cleared group count as ObscuredInt.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

public interface IBtlMgrAnyIncidentDefClearedGroupCountListener
{
    void OnBtlMgrAnyIncidentDefClearedGroupCount(BattleManagerEntity entity, ObscuredInt value);
}
