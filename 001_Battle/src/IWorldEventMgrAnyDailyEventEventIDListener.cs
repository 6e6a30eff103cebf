/*
 * Declares a callback taking a WorldEntity and a daily event id string.
 */
using Entitas;

public interface IWorldEventMgrAnyDailyEventEventIDListener
{
    void OnWorldEventMgrAnyDailyEventEventID(WorldEntity entity, string value);
}
