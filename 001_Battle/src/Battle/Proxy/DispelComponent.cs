/*
 * Names a target entity id for a dispel request, with no event.
 */
namespace Battle.Proxy                 {
    [Battle]
    public class DispelComponent   : Entitas.IComponent
    {
        public int TargetEid;
    }
}
