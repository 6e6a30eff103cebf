/*
 * Declares a callback taking a WorldEntity and an int play count.
 */
using Entitas;

public interface IWorldContOpenAnyPlayCountListener
{
    void OnWorldContOpenAnyPlayCount(WorldEntity entity, int value);
}
