/*
 * Declares a callback taking a WorldEntity and an event board id string.
 */
using Entitas;

public interface IWorldEventMgrAnyEventBoardEventIDListener
{
    void OnWorldEventMgrAnyEventBoardEventID(WorldEntity entity, string value);
}
