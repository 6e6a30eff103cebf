/*
 * Declares a callback taking a WorldEntity and a pickup unit id string.
 */
using Entitas;

public interface IWorldGachaAnyPickupListener
{
    void OnWorldGachaAnyPickup(WorldEntity entity, string unitID);
}
