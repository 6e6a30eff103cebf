/*
 * Declares a callback taking a WorldEntity and a double sync time.
 */
using Entitas;

public interface IWorldIdleStackAnyLastMarqueeTimeListener
{
    void OnWorldIdleStackAnyLastMarqueeTime(WorldEntity entity, double syncTime);
}
