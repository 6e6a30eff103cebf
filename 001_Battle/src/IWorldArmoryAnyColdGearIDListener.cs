/*
 * Declares a callback taking a WorldEntity and a cold gear id string.
 */
using Entitas;

public interface IWorldArmoryAnyColdGearIDListener
{
    void OnWorldArmoryAnyColdGearID(WorldEntity entity, string value);
}
