/*
 * Declares a callback taking a WorldEntity and an int today value.
 */
using Entitas;

public interface IWorldEventMgrAnyEventBoardTodayListener
{
    void OnWorldEventMgrAnyEventBoardToday(WorldEntity entity, int value);
}
