/*
 * Declares a callback taking a WorldEntity and a connection day count as int.
 */
using Entitas;

public interface IWorldHeroRecordAnyConnDayCountListener
{
    void OnWorldHeroRecordAnyConnDayCount(WorldEntity entity, int value);
}
