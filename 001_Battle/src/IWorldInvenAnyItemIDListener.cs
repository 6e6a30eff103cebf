/*
 * Declares a callback taking a WorldEntity and an item id string.
 */
using Entitas;

public interface IWorldInvenAnyItemIDListener
{
    void OnWorldInvenAnyItemID(WorldEntity entity, string value);
}
