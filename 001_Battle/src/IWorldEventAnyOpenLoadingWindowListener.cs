/*
 * Declares a callback taking a WorldEntity, an opener id and a fullCover flag.
 */
using Entitas;

public interface IWorldEventAnyOpenLoadingWindowListener
{
    void OnWorldEventAnyOpenLoadingWindow(WorldEntity entity, string openerID, bool fullCover);
}
