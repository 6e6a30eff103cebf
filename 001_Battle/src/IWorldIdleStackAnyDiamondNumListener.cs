/*
 * Declares a callback taking a WorldEntity and an int diamond number.
 */
using Entitas;

public interface IWorldIdleStackAnyDiamondNumListener
{
    void OnWorldIdleStackAnyDiamondNum(WorldEntity entity, int value);
}
