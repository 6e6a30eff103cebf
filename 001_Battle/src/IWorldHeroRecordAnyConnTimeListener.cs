/*
 * Declares a callback taking a WorldEntity and a connection time as double.
 */
using Entitas;

public interface IWorldHeroRecordAnyConnTimeListener
{
    void OnWorldHeroRecordAnyConnTime(WorldEntity entity, double value);
}
