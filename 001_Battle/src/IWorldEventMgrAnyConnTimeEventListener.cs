/*
 * Declares a callback taking a WorldEntity and a FF.Res.EventMgr.ConnTimeEvent.
 */
using Entitas;

public interface IWorldEventMgrAnyConnTimeEventListener
{
    void OnWorldEventMgrAnyConnTimeEvent(WorldEntity entity, FF.Res.EventMgr.ConnTimeEvent value);
}
