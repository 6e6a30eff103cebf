/*
 * Destroys all world entities with WorldProxyEarnValu during cleanup. It iterates a copy held in a
 * reused list, because destroying an entity drops it from the group.
 */
using System.Collections.Generic;
using Entitas;

public sealed class DestroyWorldProxyEarnValuWorldSystem : ICleanupSystem {
    readonly IGroup<WorldEntity> _group;
    readonly List<WorldEntity> _buffer = new List<WorldEntity>();

    public DestroyWorldProxyEarnValuWorldSystem(Contexts contexts)
    {
        _group = contexts.world.GetGroup(WorldMatcher.WorldProxyEarnValu);
    }

    public void Cleanup()
    {
        foreach (var e in _group.GetEntities(_buffer))
        {
            e.Destroy();
        }
    }
}
