/*
 * Core, Unique, field-free World marker, switched on and off through the isWorldUserOwned
 * property.
 */
using Entitas.CodeGeneration.Attributes;

namespace World {
    [Core]
    [Unique]
    [Context(EContext.World)]
    public class UserOwnedComponent : Entitas.IComponent { }
}
