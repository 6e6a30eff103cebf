/*
 * Declares a callback taking a BattleManagerEntity, a battle name and a
 * GameEnums.BattleDefeatType.
 */
using Entitas;

public interface IBtlMgrProxyAnyBattleDefeatedListener
{
    void OnBtlMgrProxyAnyBattleDefeated(BattleManagerEntity entity, string battleName, GameEnums.BattleDefeatType defeatType);
}
