/*
 * A sealed data-less flag that marks an entity by presence alone.
 */
namespace Battle.Proxy                 {
    [Battle]
    public sealed class TrueDamageComponent    : Entitas.IComponent
    {
    }
}
