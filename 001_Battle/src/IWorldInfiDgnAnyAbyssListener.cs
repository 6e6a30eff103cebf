/*
 * Declares a callback taking a WorldEntity plus number and level ints.
 */
using Entitas;

public interface IWorldInfiDgnAnyAbyssListener
{
    void OnWorldInfiDgnAnyAbyss(WorldEntity entity, int number, int level);
}
