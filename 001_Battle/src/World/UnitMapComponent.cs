/*
 * Unique world list of UnitMap entries, next to a small unitMap type carrying receive and active
 * flags.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;
using FF.Res;

namespace World {

public class unitMap {
    public bool receive;
    public bool active;
}

[World, Unique]
public class UnitMapComponent : IComponent {

    public List<UnitMap> HeroMapList;
}
}
