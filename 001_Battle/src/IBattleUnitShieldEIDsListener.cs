/*
 * Declares a callback taking a BattleEntity and a List of int shield entity ids.
 */
using System.Collections.Generic;
using Entitas;

public interface IBattleUnitShieldEIDsListener
{
    void OnBattleUnitShieldEIDs(BattleEntity entity, List<int> list);
}
