/*
 * Declares a callback taking a WorldEntity and an int free count.
 */
using Entitas;

public interface IWorldIdleStackAnyFreeCountListener
{
    void OnWorldIdleStackAnyFreeCount(WorldEntity entity, int value);
}
