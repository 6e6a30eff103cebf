/*
 * Declares a callback taking a WorldEntity and an int upgrade value.
 */
using Entitas;

public interface IWorldGearUpgradeListener
{
    void OnWorldGearUpgrade(WorldEntity entity, int value);
}
