/*
 * Declares a callback taking a WorldEntity and an IAR event id string.
 */
using Entitas;

public interface IWorldEventMgrAnyIAREventEventIDListener
{
    void OnWorldEventMgrAnyIAREventEventID(WorldEntity entity, string value);
}
