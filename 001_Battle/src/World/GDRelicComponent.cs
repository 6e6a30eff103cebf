/*
 * Links a world entity to its Relic definition from game data.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using GameData.JsonObject;

namespace World {

[World]
public class GDRelicComponent : IComponent {

    public GameData.JsonObject.Relic Value;
}
}
