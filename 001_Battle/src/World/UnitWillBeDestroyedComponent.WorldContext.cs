/*
 * Data-less marker whose addition raises events on the tagged entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace World {

[World, Event(EventTarget.Self)]
public class UnitWillBeDestroyedComponent : IComponent {

    // Marker
}
}
