/*
 * Declares a callback whose only argument is the WorldEntity concerned.
 */
using Entitas;

public interface IWorldDestroyedListener
{
    void OnWorldDestroyed(WorldEntity entity);
}
