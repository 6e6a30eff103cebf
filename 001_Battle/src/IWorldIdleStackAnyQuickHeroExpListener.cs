/*
 * Declares a callback taking a WorldEntity and a quick hero experience as ObscuredInt.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

public interface IWorldIdleStackAnyQuickHeroExpListener
{
    void OnWorldIdleStackAnyQuickHeroExp(WorldEntity entity, ObscuredInt value);
}
