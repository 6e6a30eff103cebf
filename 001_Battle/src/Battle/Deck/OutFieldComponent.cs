/*
 * A flag component with no data; its presence on a battle entity is the whole signal.
 */
namespace Battle.Deck                    {
    [Battle]
    public class OutFieldComponent : Entitas.IComponent
    {}
}
