/*
 * Names a target entity id for a recovery request, with no event.
 */
namespace Battle.Proxy                 {
    [Battle]
    public class RecoveryComponent : Entitas.IComponent
    {
        public int TargetEid;
    }
}
