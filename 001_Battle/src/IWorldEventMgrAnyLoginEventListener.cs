/*
 * Declares a callback taking a WorldEntity and a FF.Res.EventMgr.LoginEvent.
 */
using Entitas;

public interface IWorldEventMgrAnyLoginEventListener
{
    void OnWorldEventMgrAnyLoginEvent(WorldEntity entity, FF.Res.EventMgr.LoginEvent value);
}
