/*
 * Destroys every world entity matched by WorldProxyServerResp on each cleanup pass. It loops over
 * a reused buffer copy, because each Destroy changes the group's membership.
 */
using System.Collections.Generic;
using Entitas;

public sealed class DestroyWorldProxyServerRespWorldSystem : ICleanupSystem {
    readonly IGroup<WorldEntity> _group;
    readonly List<WorldEntity> _buffer = new List<WorldEntity>();

    public DestroyWorldProxyServerRespWorldSystem(Contexts contexts)
    {
        _group = contexts.world.GetGroup(WorldMatcher.WorldProxyServerResp);
    }

    public void Cleanup()
    {
        foreach (var e in _group.GetEntities(_buffer))
        {
            e.Destroy();
        }
    }
}
