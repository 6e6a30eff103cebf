/*
 * Unique Core marker with no fields, attached to a World entity purely as a flag.
 */
using Entitas.CodeGeneration.Attributes;

namespace World.Party {
    [Unique]
    [Core]
    [Context(EContext.World)]
    public class DefaultModifiedComponent : Entitas.IComponent { }
}
