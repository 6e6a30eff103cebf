/*
 * Records a portal state change as the state it leaves and the state it enters. Only listeners on
 * that same entity are notified.
 */
namespace Battle.PortalState                 {
    [Battle, Entitas.CodeGeneration.Attributes.Event(Entitas.CodeGeneration.Attributes.EventTarget.Self)]
    public class TransitionComponent    : Entitas.IComponent
    {
        public GameEnums.PortalState TransitFrom;
        public GameEnums.PortalState TransitTo;
    }
}
