/*
 * Each cleanup pass destroys every world entity matched by WorldEventFade. It walks a reused
 * buffer copy, because destruction removes entities from the live group.
 */
using System.Collections.Generic;
using Entitas;

public sealed class DestroyWorldEventFadeWorldSystem : ICleanupSystem {
    readonly IGroup<WorldEntity> _group;
    readonly List<WorldEntity> _buffer = new List<WorldEntity>();

    public DestroyWorldEventFadeWorldSystem(Contexts contexts)
    {
        _group = contexts.world.GetGroup(WorldMatcher.WorldEventFade);
    }

    public void Cleanup()
    {
        foreach (var e in _group.GetEntities(_buffer))
        {
            e.Destroy();
        }
    }
}
