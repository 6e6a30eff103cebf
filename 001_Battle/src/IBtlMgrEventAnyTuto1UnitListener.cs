/*
 * Declares a callback taking a BattleManagerEntity, a unit entity id and a tutorial index.
 */
using Entitas;

public interface IBtlMgrEventAnyTuto1UnitListener
{
    void OnBtlMgrEventAnyTuto1Unit(BattleManagerEntity entity, int unitEid, int tutoIdx);
}
