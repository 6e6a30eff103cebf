/*
 * Declares a callback taking a WorldEntity and the last match time as double.
 */
using Entitas;

public interface IWorldArenaLastMatchTimeListener
{
    void OnWorldArenaLastMatchTime(WorldEntity entity, double value);
}
