/*
 * Declares a callback taking a WorldEntity and an int upgrade value.
 */
using Entitas;

public interface IWorldGearAnyUpgradeListener
{
    void OnWorldGearAnyUpgrade(WorldEntity entity, int value);
}
