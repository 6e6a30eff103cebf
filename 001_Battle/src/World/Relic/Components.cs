/*
 * Relic components: a list of effect IDs and an MC item ID, both anti-cheat obscured strings, plus
 * a unique list of enemy displayed GUIDs tagged with a party ID.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using Entitas.CodeGeneration.Attributes;
using GameData.JsonObject;
using System.Collections.Generic;
using Relic = World.Relic;

namespace World.Relic {
    [World]
    public sealed class EffectIDsComponent : IComponent
    {
        public List<ObscuredString> List;
    }

    [World, Event(EventTarget.Self)]
    public sealed class MCItemIDComponent : IComponent
    {
        public ObscuredString Value;
    }

    [World, Unique]
    public class EnemyDisplayedGuidsComponent : IComponent {
        public List<string> List;
        public string PartyID;//to ignore this comp for unchanged party
    }
}
