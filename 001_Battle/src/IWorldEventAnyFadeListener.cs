/*
 * Declares a callback taking a WorldEntity, a fadeOut flag and a battle name.
 */
using Entitas;

public interface IWorldEventAnyFadeListener
{
    void OnWorldEventAnyFade(WorldEntity entity, bool fadeOut, string battleName);
}
