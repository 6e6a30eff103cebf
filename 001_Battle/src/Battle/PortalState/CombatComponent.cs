/*
 * A sealed data-less flag; its presence on a portal entity marks the state.
 */
namespace Battle.PortalState                 {
    [Battle]
    public sealed class CombatComponent    : Entitas.IComponent
    {}
}
