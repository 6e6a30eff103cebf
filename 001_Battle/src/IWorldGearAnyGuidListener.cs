/*
 * Declares a callback taking a WorldEntity and a gear guid string.
 */
using Entitas;

public interface IWorldGearAnyGuidListener
{
    void OnWorldGearAnyGuid(WorldEntity entity, string value);
}
