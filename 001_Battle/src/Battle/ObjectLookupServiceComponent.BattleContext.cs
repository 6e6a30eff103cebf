/*
 * A unique component holding the Battle context's single EntityObjectLookup instance.
 */
using Entitas.CodeGeneration.Attributes;

namespace Battle
{
    [Battle]
    [Unique]
    public sealed class ObjectLookupServiceComponent : Entitas.IComponent
    {
        public EntityObjectLookup Instance;
    }
}
