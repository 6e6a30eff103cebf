/*
 * Pairs the unit leaving with the unit joining for one team in a single request. Listeners for any
 * entity are notified when it is added or replaced.
 */
namespace Battle.Proxy                 {
    [Battle, Entitas.CodeGeneration.Attributes.Event(Entitas.CodeGeneration.Attributes.EventTarget.Any)]
    public class SwapUnitComponent : Entitas.IComponent
    {
        public GameEnums.TeamType       Team;
        public int                      RetreatWorldUnitEid;
        public int                      JoinWorldUnitEid;
    }
}
