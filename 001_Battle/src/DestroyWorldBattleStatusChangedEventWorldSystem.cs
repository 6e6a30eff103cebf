/*
 * Destroys every world entity that has WorldBattleStatusChangedEvent during the cleanup pass. It
 * first copies the group into a reused buffer, because destroying entities would otherwise disturb
 * the loop.
 */
using System.Collections.Generic;
using Entitas;

public sealed class DestroyWorldBattleStatusChangedEventWorldSystem : ICleanupSystem {
    readonly IGroup<WorldEntity> _group;
    readonly List<WorldEntity> _buffer = new List<WorldEntity>();

    public DestroyWorldBattleStatusChangedEventWorldSystem(Contexts contexts)
    {
        _group = contexts.world.GetGroup(WorldMatcher.WorldBattleStatusChangedEvent);
    }

    public void Cleanup()
    {
        foreach (var e in _group.GetEntities(_buffer))
        {
            e.Destroy();
        }
    }
}
