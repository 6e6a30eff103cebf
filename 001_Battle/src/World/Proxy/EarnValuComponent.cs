using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace World.Proxy {
    /// <summary>When middle term things done, call this comp to earn some valuables</summary>
    [World, Event(EventTarget.Any), Cleanup(CleanupMode.DestroyEntity)]
    public sealed class EarnValuComponent : IComponent {

        /// <summary>
        /// Which currency to grant and how much; the entity is destroyed at cleanup once the event
        /// has fired.
        /// </summary>
        public CrnType CrnType;
        public int Amount;

    }
}
