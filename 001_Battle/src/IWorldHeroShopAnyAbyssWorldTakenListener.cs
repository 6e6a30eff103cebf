/*
 * Declares a callback taking a WorldEntity and a HashSet of int values.
 */
using System.Collections.Generic;
using Entitas;

public interface IWorldHeroShopAnyAbyssWorldTakenListener
{
    void OnWorldHeroShopAnyAbyssWorldTaken(WorldEntity entity, HashSet<int> value);
}
