/*
 * Inventory item components: a count, an ID with a primary index for one-entity lookup, and a
 * field-less ItemForInven flag, each raising any-entity events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace World.Inven
{
    [World, Event(EventTarget.Any)]
    public class ItemCountComponent : IComponent
    {
        public int Value;
    }


    [World, Event(EventTarget.Any)]
    public class ItemIDComponent : IComponent
    {
        [PrimaryEntityIndex]
        public string Value;
    }

    [World, Event(EventTarget.Any)]
    public class ItemForInvenComponent : IComponent
    {
    }

}
