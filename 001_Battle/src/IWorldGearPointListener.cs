/*
 * Declares a callback taking a WorldEntity and an int gear point.
 */
using Entitas;

public interface IWorldGearPointListener
{
    void OnWorldGearPoint(WorldEntity entity, int value);
}
