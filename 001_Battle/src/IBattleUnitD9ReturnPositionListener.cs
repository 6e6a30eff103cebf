/*
 * Declares a callback taking a BattleEntity and two int entity ids: D9 unit and owner.
 */
using Entitas;

public interface IBattleUnitD9ReturnPositionListener
{
    void OnBattleUnitD9ReturnPosition(BattleEntity entity, int d9UnitEid, int ownerUnitEid);
}
