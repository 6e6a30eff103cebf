/*
 * Callback for any deck unit change, given the unit's world entity id.
 */
using Entitas;
using UnityEngine;
using Battle;

public interface IBattleDeckAnyUnitListener
{
    void OnBattleDeckAnyUnit(BattleEntity entity, int worldEid);
}
