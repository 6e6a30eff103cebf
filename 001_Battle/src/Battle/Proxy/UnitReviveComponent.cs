/*
 * Names a world instance entity id to revive after a plain float delay.
 */
namespace Battle.Proxy                 {
    [Battle]
    public sealed class UnitReviveComponent : Entitas.IComponent
    {
        public    int               WorldInstEID;
        public    float             Delay;
    }
}
