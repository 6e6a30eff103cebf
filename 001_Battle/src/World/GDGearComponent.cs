/*
 * Links a world entity to its Gear definition from game data.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using GameData.JsonObject;

namespace World {

[World]
public class GDGearComponent : IComponent {

    public GameData.JsonObject.Gear GDGear;
}
}
