/*
 * Declares a callback taking a WorldEntity, a MarketPrd instance and an int order.
 */
using Entitas;
using static FF.Res.Market;

public interface IWorldMarketPrdInstListener
{
    void OnWorldMarketPrdInst(WorldEntity entity, MarketPrd inst, int order);
}
