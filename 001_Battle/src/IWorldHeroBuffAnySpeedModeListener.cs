/*
 * Declares a callback taking a WorldEntity and an int speed mode.
 */
using Entitas;

public interface IWorldHeroBuffAnySpeedModeListener
{
    void OnWorldHeroBuffAnySpeedMode(WorldEntity entity, int value);
}
