/*
 * Holds one top order entry; a change raises both the entity's own event and an any-entity event.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace World.Rank
{

    [World, Event(EventTarget.Self), Event(EventTarget.Any)]
    public class TopOrderComponent : IComponent
    {
        public FF.Res.RankQueryTopOrders.TopOrder Value;
    }
}
