/*
 * A data-less flag component that marks an entity only by being present.
 */
namespace Battle.Deck.PassiveEffect {
    [Battle]
    public class OutFieldInstComponent : Entitas.IComponent
    {}
}
