/*
 * Declares a callback taking a WorldEntity and a hero experience value as ObscuredInt.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

public interface IWorldIdleStackAnyHeroExpListener
{
    void OnWorldIdleStackAnyHeroExp(WorldEntity entity, ObscuredInt value);
}
