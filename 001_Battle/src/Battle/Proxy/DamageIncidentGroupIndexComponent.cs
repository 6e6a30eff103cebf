/*
 * Holds a group index as an ObscuredInt, with no generated event.
 */
namespace Battle.Proxy                 {
    [Battle]
    public sealed class DamageIncidentGroupIndexComponent    : Entitas.IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt Value;
    }
}
