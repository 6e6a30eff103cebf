/*
 * Declares a callback taking a WorldEntity and an int in-app cent value.
 */
using Entitas;

public interface IWorldHeroShopAnyInAppCentListener
{
    void OnWorldHeroShopAnyInAppCent(WorldEntity entity, int value);
}
