/*
 * Callback for any deck's out-field unit list, passed as world entity ids.
 */
using Entitas;
using UnityEngine;
using System.Collections.Generic;
using Battle;

public interface IBattleDeckAnyOutFieldUnitsListener
{
    void OnBattleDeckAnyOutFieldUnits(BattleEntity entity, List<int> worldEids);
}
