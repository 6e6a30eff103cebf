using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace World.Depot
{

    /// <summary>
    /// Entitas World components for depot cold relics: an indexed string ID, its ID object with
    /// relic data, and a count.
    /// </summary>
    [World, Event(EventTarget.Any)]
    public class ColdRelicIDComponent : IComponent
    {
        [PrimaryEntityIndex]
        public string Value;
    }

    [World]
    public class ColdRelicIDObjComponent : IComponent
    {
        public FF.Types.ColdRelicID CRIDObj;
        public GameData.JsonObject.Relic GDRelic;
    }

    /// <summary>
    /// A change to the count raises both an any-entity event and the entity's own event.
    /// </summary>
    [World, Event(EventTarget.Any), Event(EventTarget.Self)]
    public class ColdRelicCountComponent : IComponent
    {
        public int Value;
    }
}
