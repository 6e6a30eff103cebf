/*
 * Declares a callback taking a WorldEntity and a List of string values.
 */
using System.Collections.Generic;
using Entitas;

public interface IWorldAnyVaultUnitForERPsListener
{
    void OnWorldAnyVaultUnitForERPs(WorldEntity entity, List<string> value);
}
