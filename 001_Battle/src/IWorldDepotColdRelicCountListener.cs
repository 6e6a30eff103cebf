/*
 * Declares a callback taking a WorldEntity and a cold relic count as int.
 */
using Entitas;

public interface IWorldDepotColdRelicCountListener
{
    void OnWorldDepotColdRelicCount(WorldEntity entity, int value);
}
