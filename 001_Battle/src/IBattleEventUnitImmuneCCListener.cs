/*
 * Callback for a unit resisting crowd control, given the CCType it was immune to.
 */
using Entitas;
using UnityEngine;
using Battle;

public interface IBattleEventUnitImmuneCCListener
{
    void OnBattleEventUnitImmuneCC(BattleEntity entity, GameEnums.CCType cCType);
}
