/*
 * Declares a callback taking a BattleEntity and its visibility as ObscuredBool.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

public interface IVisibleListener
{
    void OnVisible(BattleEntity entity, ObscuredBool value);
}
