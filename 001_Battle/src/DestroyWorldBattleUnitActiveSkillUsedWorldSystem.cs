/*
 * Destroys each world entity with WorldBattleUnitActiveSkillUsed when cleanup runs. It loops over
 * a reused list copy, because each Destroy takes an entity out of the group.
 */
using System.Collections.Generic;
using Entitas;

public sealed class DestroyWorldBattleUnitActiveSkillUsedWorldSystem : ICleanupSystem {
    readonly IGroup<WorldEntity> _group;
    readonly List<WorldEntity> _buffer = new List<WorldEntity>();

    public DestroyWorldBattleUnitActiveSkillUsedWorldSystem(Contexts contexts)
    {
        _group = contexts.world.GetGroup(WorldMatcher.WorldBattleUnitActiveSkillUsed);
    }

    public void Cleanup()
    {
        foreach (var e in _group.GetEntities(_buffer))
        {
            e.Destroy();
        }
    }
}
