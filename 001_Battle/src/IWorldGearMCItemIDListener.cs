/*
 * Declares a callback taking a WorldEntity and an MC item id string.
 */
using Entitas;

public interface IWorldGearMCItemIDListener
{
    void OnWorldGearMCItemID(WorldEntity entity, string value);
}
