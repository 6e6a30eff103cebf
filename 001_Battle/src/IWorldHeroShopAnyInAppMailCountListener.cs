/*
 * Declares a callback taking a WorldEntity and an int in-app mail count.
 */
using Entitas;

public interface IWorldHeroShopAnyInAppMailCountListener
{
    void OnWorldHeroShopAnyInAppMailCount(WorldEntity entity, int value);
}
