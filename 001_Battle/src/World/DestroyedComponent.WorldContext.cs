/*
 * Data-less marker: adding it notifies any-entity listeners, and cleanup destroys the entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace World {

[World, Event(EventTarget.Any), Cleanup(CleanupMode.DestroyEntity)]
public sealed class DestroyedComponent : IComponent {

    // Marker
}
}
