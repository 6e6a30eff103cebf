/*
 * Declares a callback taking a WorldEntity and a unit map id string.
 */
using Entitas;

public interface IWorldAnyUnitMapIdListener
{
    void OnWorldAnyUnitMapId(WorldEntity entity, string value);
}
