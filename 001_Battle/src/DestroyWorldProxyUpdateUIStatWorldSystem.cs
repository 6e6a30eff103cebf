/*
 * Destroys all world entities with WorldProxyUpdateUIStat during the cleanup pass. It reads them
 * from a reused buffer copy, because each Destroy removes an entity from the live group.
 */
using System.Collections.Generic;
using Entitas;

public sealed class DestroyWorldProxyUpdateUIStatWorldSystem : ICleanupSystem {
    readonly IGroup<WorldEntity> _group;
    readonly List<WorldEntity> _buffer = new List<WorldEntity>();

    public DestroyWorldProxyUpdateUIStatWorldSystem(Contexts contexts)
    {
        _group = contexts.world.GetGroup(WorldMatcher.WorldProxyUpdateUIStat);
    }

    public void Cleanup()
    {
        foreach (var e in _group.GetEntities(_buffer))
        {
            e.Destroy();
        }
    }
}
