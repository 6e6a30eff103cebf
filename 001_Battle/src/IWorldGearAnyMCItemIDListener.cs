/*
 * Declares a callback taking a WorldEntity and an MC item id string.
 */
using Entitas;

public interface IWorldGearAnyMCItemIDListener
{
    void OnWorldGearAnyMCItemID(WorldEntity entity, string value);
}
