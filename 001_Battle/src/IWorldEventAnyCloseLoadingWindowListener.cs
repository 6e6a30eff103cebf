/*
 * Declares a callback taking a WorldEntity and the opener id string.
 */
using Entitas;

public interface IWorldEventAnyCloseLoadingWindowListener
{
    void OnWorldEventAnyCloseLoadingWindow(WorldEntity entity, string openerID);
}
