/*
 * At cleanup, destroys all world entities matched by WorldDestroyed. It loops over a copy in a
 * reused list, so the shrinking group is never enumerated directly.
 */
using System.Collections.Generic;
using Entitas;

public sealed class DestroyWorldDestroyedWorldSystem : ICleanupSystem {
    readonly IGroup<WorldEntity> _group;
    readonly List<WorldEntity> _buffer = new List<WorldEntity>();

    public DestroyWorldDestroyedWorldSystem(Contexts contexts)
    {
        _group = contexts.world.GetGroup(WorldMatcher.WorldDestroyed);
    }

    public void Cleanup()
    {
        foreach (var e in _group.GetEntities(_buffer))
        {
            e.Destroy();
        }
    }
}
