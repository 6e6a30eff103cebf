/*
 * Long count per entity, and replacing it raises events on that entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace World {

[World, Event(EventTarget.Self)]
public class ActivityCountComponent : IComponent {

    public long Value;
}
}
