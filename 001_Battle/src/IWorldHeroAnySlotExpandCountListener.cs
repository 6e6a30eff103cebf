/*
 * Declares a callback taking a WorldEntity and a slot expand count as int.
 */
using Entitas;

public interface IWorldHeroAnySlotExpandCountListener
{
    void OnWorldHeroAnySlotExpandCount(WorldEntity entity, int value);
}
