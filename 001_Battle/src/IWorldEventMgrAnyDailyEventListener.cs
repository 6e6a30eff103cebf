/*
 * Declares a callback taking a WorldEntity and a FF.Res.EventMgr.DailyEvent.
 */
using Entitas;

public interface IWorldEventMgrAnyDailyEventListener
{
    void OnWorldEventMgrAnyDailyEvent(WorldEntity entity, FF.Res.EventMgr.DailyEvent value);
}
