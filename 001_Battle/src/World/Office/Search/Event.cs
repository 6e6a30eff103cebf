/*
 * Office search components: a main ID indexed for lookup, and a slot whose changes notify that
 * entity's own listeners.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace World.Office.Search
{

    [World]
    public sealed class MainIDComponent : IComponent
    {
        [PrimaryEntityIndex]
        public string Value;
    }

    [World, Event(EventTarget.Self)]
    public sealed class SlotComponent: IComponent
    {
        public FF.Res.Office.Search.Slot Value;
    }

}
