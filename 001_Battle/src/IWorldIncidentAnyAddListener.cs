/*
 * Declares a callback taking a WorldEntity, an open id string and an int count.
 */
using Entitas;

public interface IWorldIncidentAnyAddListener
{
    void OnWorldIncidentAnyAdd(WorldEntity entity, string openID, int count);
}
