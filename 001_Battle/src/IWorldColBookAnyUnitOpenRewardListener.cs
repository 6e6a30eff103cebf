/*
 * Declares a callback taking a WorldEntity and a HashSet of unit id strings.
 */
using System.Collections.Generic;
using Entitas;

public interface IWorldColBookAnyUnitOpenRewardListener
{
    void OnWorldColBookAnyUnitOpenReward(WorldEntity entity, HashSet<string> unitIDs);
}
