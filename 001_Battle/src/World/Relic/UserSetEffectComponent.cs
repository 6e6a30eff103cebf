/*
 * Unique list of the user's relic set IDs, kept as obscured strings, raising an any-entity event
 * when replaced.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using Entitas.CodeGeneration.Attributes;
using GameData.JsonObject;
using System.Collections.Generic;
using System.Linq;
using Relic = World.Relic;

namespace World.Relic
{
    [World, Unique, Event(EventTarget.Any)]
    public class UserSetEffectComponent : IComponent {
        public List<ObscuredString> RelicSetIDs;
    }
}
