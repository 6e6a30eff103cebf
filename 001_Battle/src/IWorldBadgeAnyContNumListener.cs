/*
 * Declares a callback taking a WorldEntity and an int badge number.
 */
using Entitas;

public interface IWorldBadgeAnyContNumListener
{
    void OnWorldBadgeAnyContNum(WorldEntity entity, int value);
}
