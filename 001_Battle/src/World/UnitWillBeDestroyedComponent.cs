/*
 * Marker renamed UnitWillBeDestroyed via CustomComponentName, inheriting AbstractListenComponent
 * behaviour.
 */
using Entitas.CodeGeneration.Attributes;

namespace World {
    [Core]
    [Context(EContext.World)]
    [CustomComponentName("UnitWillBeDestroyed")]
    public class UnitWillBeDestroyedComponent : AbstractListenComponent { }
}
