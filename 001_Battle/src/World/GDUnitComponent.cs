/*
 * Entity's Unit game-data definition, and changes notify listeners registered for any entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using GameData.JsonObject;

namespace World {

[World, Event(EventTarget.Any)]
public class GDUnitComponent : IComponent {

    public GameData.JsonObject.Unit GDUnit;
}
}
