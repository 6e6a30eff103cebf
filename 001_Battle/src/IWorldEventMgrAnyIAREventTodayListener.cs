/*
 * Declares a callback taking a WorldEntity and an int today value.
 */
using Entitas;

public interface IWorldEventMgrAnyIAREventTodayListener
{
    void OnWorldEventMgrAnyIAREventToday(WorldEntity entity, int value);
}
