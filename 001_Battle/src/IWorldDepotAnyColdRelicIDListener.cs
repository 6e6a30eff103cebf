/*
 * Declares a callback taking a WorldEntity and a cold relic id string.
 */
using Entitas;

public interface IWorldDepotAnyColdRelicIDListener
{
    void OnWorldDepotAnyColdRelicID(WorldEntity entity, string value);
}
