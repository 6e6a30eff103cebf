/*
 * Declares a callback taking a WorldEntity and a cold gear count as int.
 */
using Entitas;

public interface IWorldArmoryColdGearCountListener
{
    void OnWorldArmoryColdGearCount(WorldEntity entity, int value);
}
