/*
 * Declares a callback taking a BattleManagerEntity and a background id string.
 */
using Entitas;

public interface IBtlMgrAnyBackgroundIDListener
{
    void OnBtlMgrAnyBackgroundID(BattleManagerEntity entity, string value);
}
