/*
 * Holds a plain integer index on an entity, with no event generated for it.
 */
namespace Battle.Event
{
    [Battle]
    public sealed class UnitAnimTriggeredSkillIdxComponent : Entitas.IComponent
    {
        public    int     Value;
    }
}
