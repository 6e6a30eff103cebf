/*
 * Declares a callback taking a BattleEntity and an ObscuredInt KATE stack count.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

public interface IBattleUnitKATEStackCountListener
{
    void OnBattleUnitKATEStackCount(BattleEntity entity, ObscuredInt value);
}
