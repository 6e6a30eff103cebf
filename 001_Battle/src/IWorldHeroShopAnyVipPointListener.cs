/*
 * Declares a callback taking a WorldEntity and an int VIP point total.
 */
using Entitas;

public interface IWorldHeroShopAnyVipPointListener
{
    void OnWorldHeroShopAnyVipPoint(WorldEntity entity, int value);
}
