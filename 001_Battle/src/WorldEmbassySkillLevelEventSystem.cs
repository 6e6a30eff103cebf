using System.Collections.Generic;
using Entitas;
using World.Embassy.Skill;

/// <summary>
/// Passes the skill level Value to the listeners on the same entity each time the component is
/// added or replaced.
/// </summary>
public sealed class WorldEmbassySkillLevelEventSystem : ReactiveSystem<WorldEntity>
{
    private readonly List<IWorldEmbassySkillLevelListener> _listenerBuffer;

    public WorldEmbassySkillLevelEventSystem(IContext<WorldEntity> context) : base(context)
    {
        _listenerBuffer = new List<IWorldEmbassySkillLevelListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
    {
        return context.CreateCollector(WorldMatcher.WorldEmbassySkillLevel.Added());
    }

    protected override bool Filter(WorldEntity entity)
    {
        // Skipped when either component has been removed before the system runs.
        return entity.hasWorldEmbassySkillLevel && entity.hasWorldEmbassySkillLevelListener;
    }

    protected override void Execute(List<WorldEntity> entities)
    {
        foreach (var e in entities)
        {
            var component = e.worldEmbassySkillLevel;
            // 在调用每一个listener之前都要复制监听列表
            // 因为在listener中可能会修改监听列表
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.worldEmbassySkillLevelListener.value);
            foreach (var listener in _listenerBuffer)
                listener.OnWorldEmbassySkillLevel(e, component.Value);
        }
    }
}
