/*
 * Declares a callback that receives only the WorldEntity, with no extra value.
 */
using Entitas;

public interface IWorldInvenAnyItemForInvenListener
{
    void OnWorldInvenAnyItemForInven(WorldEntity entity);
}
