/*
 * Unique World component with the current main dungeon zone number; replacing it raises an
 * any-entity event.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using GameData.JsonObject;
using CodeStage.AntiCheat.ObscuredTypes;

namespace World.MainDungeon {

  [World, Unique, Event(EventTarget.Any)]
  public sealed class ZoneComponent : IComponent
  {
      public int Zone;
    }
}
