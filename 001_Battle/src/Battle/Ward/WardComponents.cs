// Components of the battle context under Battle.Ward (same layout as their World.UIStat twins).
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Battle.Ward
{
    [Battle]
    public sealed class AuraEidComponent : IComponent { public int Value; }
}
