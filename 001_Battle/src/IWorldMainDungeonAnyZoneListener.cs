/*
 * Declares a callback taking a WorldEntity and an int zone number.
 */
using Entitas;

public interface IWorldMainDungeonAnyZoneListener
{
    void OnWorldMainDungeonAnyZone(WorldEntity entity, int zone);
}
