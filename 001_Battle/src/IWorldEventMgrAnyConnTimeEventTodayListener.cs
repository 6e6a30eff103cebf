/*
 * Declares a callback taking a WorldEntity and an int today value.
 */
using Entitas;

public interface IWorldEventMgrAnyConnTimeEventTodayListener
{
    void OnWorldEventMgrAnyConnTimeEventToday(WorldEntity entity, int value);
}
