/*
 * Data-less marker on world entities, with no events or cleanup.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace World {

[World]
public class UserOwnedComponent : IComponent {

    // Marker
}
}
