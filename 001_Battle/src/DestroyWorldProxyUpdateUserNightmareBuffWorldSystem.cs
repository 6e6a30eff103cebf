/*
 * Destroys every world entity matched by WorldProxyUpdateUserNightmareBuff during cleanup. It
 * first copies the group into a reused list, because destroying entities shrinks the group while
 * the loop runs.
 */
using System.Collections.Generic;
using Entitas;

public sealed class DestroyWorldProxyUpdateUserNightmareBuffWorldSystem : ICleanupSystem {
    readonly IGroup<WorldEntity> _group;
    readonly List<WorldEntity> _buffer = new List<WorldEntity>();

    public DestroyWorldProxyUpdateUserNightmareBuffWorldSystem(Contexts contexts)
    {
        _group = contexts.world.GetGroup(WorldMatcher.WorldProxyUpdateUserNightmareBuff);
    }

    public void Cleanup()
    {
        foreach (var e in _group.GetEntities(_buffer))
        {
            e.Destroy();
        }
    }
}
