/*
 * Declares a callback taking a WorldEntity and an int in-app count.
 */
using Entitas;

public interface IWorldHeroShopAnyInAppCountListener
{
    void OnWorldHeroShopAnyInAppCount(WorldEntity entity, int value);
}
