/*
 * Unique list of strings in the world context; changes raise events on its entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

namespace World {

[World, Unique, Event(EventTarget.Self)]
public class VaultUnitForERPsComponent : IComponent {

    public List<string> Value;
}
}
