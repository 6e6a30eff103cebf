/*
 * Declares a callback taking a StartEntity, Unit data, a float scale, and grayscale and boss
 * flags.
 */
using Entitas;
using GameData.JsonObject;

public interface IStartAnyUnitViewWorldListener
{
    void OnStartAnyUnitViewWorld(StartEntity entity, Unit gDUnit, float bodyContScale, bool grayscale, bool forBoss);
}
