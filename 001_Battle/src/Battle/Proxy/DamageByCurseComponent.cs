/*
 * A sealed data-less flag that marks a damage entity by its presence.
 */
namespace Battle.Proxy                 {
    [Battle]
    public sealed class DamageByCurseComponent : Entitas.IComponent
    { }
}
