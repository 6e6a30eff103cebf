/*
 * Declares a callback taking a WorldEntity and an int today value.
 */
using Entitas;

public interface IWorldEventMgrAnyLoginEventTodayListener
{
    void OnWorldEventMgrAnyLoginEventToday(WorldEntity entity, int value);
}
