/*
 * Declares a callback taking a BattleManagerEntity and the boss unit's int entity id.
 */
using Entitas;

public interface IBtlMgrAnyStageBossAppearedListener
{
    void OnBtlMgrAnyStageBossAppeared(BattleManagerEntity entity, int bossUnitEid);
}
