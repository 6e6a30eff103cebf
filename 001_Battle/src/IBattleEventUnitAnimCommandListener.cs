/*
 * Callback given an entity and the UnitAnimCommand value it was sent.
 */
using Entitas;

public interface IBattleEventUnitAnimCommandListener
{
    void OnBattleEventUnitAnimCommand(BattleEntity entity, GameEnums.UnitAnimCommand value);
}
