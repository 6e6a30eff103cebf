/*
 * Declares a callback taking a WorldEntity and an int VIP level.
 */
using Entitas;

public interface IWorldHeroShopAnyVipLevelListener
{
    void OnWorldHeroShopAnyVipLevel(WorldEntity entity, int value);
}
