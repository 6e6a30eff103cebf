/*
 * Groups the World context's cleanup systems into one Entitas Feature, each built from the same
 * Contexts instance. Entitas runs a Feature's child systems in the order they are added, so this
 * constructor fixes their sequence.
 */
using Entitas;

public sealed class WorldCleanupSystems : Feature {

    public WorldCleanupSystems(Contexts contexts) {
        Add(new DestroyWorldEventFadeWorldSystem(contexts));
        Add(new DestroyWorldEventOpenLoadingWindowWorldSystem(contexts));
        Add(new DestroyWorldEventCloseLoadingWindowWorldSystem(contexts));
        Add(new DestroyWorldProxyEarnValuWorldSystem(contexts));
        Add(new DestroyWorldProxyServerRespWorldSystem(contexts));
        Add(new DestroyWorldProxyUpdateAccountPowerWorldSystem(contexts));
        Add(new DestroyWorldProxyUpdateUIStatWorldSystem(contexts));
        Add(new DestroyWorldProxyUpdateUserNightmareBuffWorldSystem(contexts));
        Add(new DestroyWorldBattleStatusChangedEventWorldSystem(contexts));
        Add(new DestroyWorldBattleUnitActiveSkillUsedWorldSystem(contexts));
        // Added last, so it runs after every other cleanup system registered here.
        Add(new DestroyWorldDestroyedWorldSystem(contexts));
    }
}
