/*
 * Gives each new entity an id equal to its creation index by hooking the entity-created event of
 * every context whose component types include IdComponent.
 */
using Entitas;
using System;

public static class ContextsIdExtensions
{
    public static void SubscribeId(this Contexts contexts)
    {
        foreach (var context in contexts.allContexts)
        {
            context.SubscribeId();
        }
    }

    public static void SubscribeId(this IContext context)
    {
        if (Array.FindIndex(context.contextInfo.componentTypes, v => v == typeof(IdComponent)) >= 0)
        {
            // Each call adds another handler, so subscribing a context twice runs AddId twice per
            // entity.
            context.OnEntityCreated += AddId;
        }
    }

    public static void AddId(IContext context, IEntity entity)
    {
        (entity as IIdEntity).ReplaceId(entity.creationIndex);
    }
}
