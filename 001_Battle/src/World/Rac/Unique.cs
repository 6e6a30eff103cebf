/*
 * Rac components: an indexed RacID, per-entity counts with an open ID, SelVal and two counters,
 * and a unique current playing ID; the first two raise any-entity events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using GameData.JsonObject;

namespace World.Rac
{
    [World, Event(EventTarget.Any)]
    public sealed class IDComponent : IComponent
    {
        [PrimaryEntityIndex]
        public string RacID;
    }

    [World, Event(EventTarget.Any)]
    public sealed class CountsComponent : IComponent
    {
        public string OpenID;

        public long SelVal;

        public int AsCount;
        public int ClCount;
    }

    [World, Unique]
    public sealed class CurrentPlayingIDComponent : IComponent
    {
        public string Value;
    }

}
