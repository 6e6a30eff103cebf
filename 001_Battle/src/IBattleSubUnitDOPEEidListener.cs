/*
 * Callback given an entity and its SubUnitDOPEEid integer value.
 */
using Entitas;

public interface IBattleSubUnitDOPEEidListener
{
    void OnBattleSubUnitDOPEEid(BattleEntity entity, int value);
}
