/*
 * Declares a callback taking a WorldEntity and its Unit game data.
 */
using Entitas;
using GameData.JsonObject;

public interface IWorldGDUnitListener
{
    void OnWorldGDUnit(WorldEntity entity, Unit gDUnit);
}
