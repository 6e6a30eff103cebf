/*
 * Callback for any deck's in-field unit list, passed as world entity ids.
 */
using Entitas;
using UnityEngine;
using System.Collections.Generic;
using Battle;

public interface IBattleDeckAnyInFieldUnitsListener
{
    void OnBattleDeckAnyInFieldUnits(BattleEntity entity, List<int> worldEids);
}
