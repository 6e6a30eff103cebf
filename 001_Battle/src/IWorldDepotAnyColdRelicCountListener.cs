/*
 * Declares a callback taking a WorldEntity and a cold relic count as int.
 */
using Entitas;

public interface IWorldDepotAnyColdRelicCountListener
{
    void OnWorldDepotAnyColdRelicCount(WorldEntity entity, int value);
}
