/*
 * Declares a callback taking a WorldEntity and a List of int unit entity ids.
 */
using System.Collections.Generic;
using Entitas;

public interface IWorldPartyUnitEidsListener
{
    void OnWorldPartyUnitEids(WorldEntity entity, List<int> value);
}
