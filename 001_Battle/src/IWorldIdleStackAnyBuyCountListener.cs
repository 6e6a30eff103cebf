/*
 * Declares a callback taking a WorldEntity and an int buy count.
 */
using Entitas;

public interface IWorldIdleStackAnyBuyCountListener
{
    void OnWorldIdleStackAnyBuyCount(WorldEntity entity, int value);
}
