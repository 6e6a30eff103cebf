/*
 * Declares a callback taking a WorldEntity and a FF.Res.EventMgr.IAREvent.
 */
using Entitas;

public interface IWorldEventMgrAnyIAREventListener
{
    void OnWorldEventMgrAnyIAREvent(WorldEntity entity, FF.Res.EventMgr.IAREvent value);
}
