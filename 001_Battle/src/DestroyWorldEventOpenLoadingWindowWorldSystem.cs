/*
 * Destroys world entities that carry WorldEventOpenLoadingWindow when cleanup runs. The group is
 * copied into a reused list first, since each Destroy shrinks the group being read.
 */
using System.Collections.Generic;
using Entitas;

public sealed class DestroyWorldEventOpenLoadingWindowWorldSystem : ICleanupSystem {
    readonly IGroup<WorldEntity> _group;
    readonly List<WorldEntity> _buffer = new List<WorldEntity>();

    public DestroyWorldEventOpenLoadingWindowWorldSystem(Contexts contexts)
    {
        _group = contexts.world.GetGroup(WorldMatcher.WorldEventOpenLoadingWindow);
    }

    public void Cleanup()
    {
        foreach (var e in _group.GetEntities(_buffer))
        {
            e.Destroy();
        }
    }
}
