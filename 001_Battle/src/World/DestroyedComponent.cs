/*
 * Marker for World entities, renamed Destroyed via CustomComponentName and built on
 * AbstractListenComponent.
 */
using Entitas.CodeGeneration.Attributes;

namespace World {
    [Core]
    [Context(EContext.World)]
    [CustomComponentName("Destroyed")]
    public class DestroyedComponent : AbstractListenComponent { }
}
