/*
 * Declares a callback taking a WorldEntity and the last reward number as int.
 */
using Entitas;

public interface IWorldAchieveLastRewardNoListener
{
    void OnWorldAchieveLastRewardNo(WorldEntity entity, int value);
}
