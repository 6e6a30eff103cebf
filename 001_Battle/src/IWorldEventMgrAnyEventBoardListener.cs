/*
 * Declares a callback taking a WorldEntity and a FF.Res.EventMgr.EventBoard.
 */
using Entitas;

public interface IWorldEventMgrAnyEventBoardListener
{
    void OnWorldEventMgrAnyEventBoard(WorldEntity entity, FF.Res.EventMgr.EventBoard value);
}
