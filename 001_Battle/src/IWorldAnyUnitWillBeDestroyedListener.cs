/*
 * Declares a callback that receives only the WorldEntity, with no other value.
 */
using Entitas;

public interface IWorldAnyUnitWillBeDestroyedListener
{
    void OnWorldAnyUnitWillBeDestroyed(WorldEntity entity);
}
