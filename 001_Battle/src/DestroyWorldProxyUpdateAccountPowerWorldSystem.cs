/*
 * Destroys each world entity holding WorldProxyUpdateAccountPower when cleanup runs. It iterates a
 * snapshot in a reused list, since destroying an entity removes it from the group.
 */
using System.Collections.Generic;
using Entitas;

public sealed class DestroyWorldProxyUpdateAccountPowerWorldSystem : ICleanupSystem {
    readonly IGroup<WorldEntity> _group;
    readonly List<WorldEntity> _buffer = new List<WorldEntity>();

    public DestroyWorldProxyUpdateAccountPowerWorldSystem(Contexts contexts)
    {
        _group = contexts.world.GetGroup(WorldMatcher.WorldProxyUpdateAccountPower);
    }

    public void Cleanup()
    {
        foreach (var e in _group.GetEntities(_buffer))
        {
            e.Destroy();
        }
    }
}
