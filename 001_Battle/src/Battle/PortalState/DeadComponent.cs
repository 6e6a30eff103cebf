/*
 * A sealed data-less flag marking a portal entity by presence alone.
 */
namespace Battle.PortalState                 {
    [Battle]
    public sealed class DeadComponent    : Entitas.IComponent
    {}
}
