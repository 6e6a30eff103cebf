/*
 * Declares a callback taking a WorldEntity and an int item count.
 */
using Entitas;

public interface IWorldInvenAnyItemCountListener
{
    void OnWorldInvenAnyItemCount(WorldEntity entity, int value);
}
