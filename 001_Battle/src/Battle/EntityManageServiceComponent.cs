/*
 * A unique component, so one entity in the Battle context holds the shared EntityManageService.
 */
using Entitas.CodeGeneration.Attributes;

namespace Battle
{
    [Battle]
    [Unique]
    public sealed class EntityManageServiceComponent : Entitas.IComponent
    {
        public EntityManageService instance;
    }
}
