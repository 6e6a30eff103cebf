/*
 * Declares a callback taking a WorldEntity and an int today value.
 */
using Entitas;

public interface IWorldEventMgrAnyDailyEventTodayListener
{
    void OnWorldEventMgrAnyDailyEventToday(WorldEntity entity, int value);
}
