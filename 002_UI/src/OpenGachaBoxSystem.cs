/*
 * Reacts to input entities that gain an FFInputGachaBox component.
 */
using System.Collections.Generic;
using Entitas;

public class OpenGachaBoxSystem : ReactiveSystem<InputEntity>
{
    public OpenGachaBoxSystem(Contexts contexts)
        : base(contexts.input)
    {
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.FFInputGachaBox);
    }

    protected override bool Filter(InputEntity entity)
    {
        // The component is checked again because an entity can lose it between being collected and
        // Execute running.
        return entity.hasFFInputGachaBox;
    }

    protected override void Execute(List<InputEntity> entities)
    {
        foreach (var e in entities)
        {
        }
    }
}
