/*
 * Encoded int group index in the Spawner namespace; unlike the Battle.Unit type of the same name,
 * it carries no entity index.
 */
using Entitas;

namespace Battle.Spawner
{
    [Battle]
    public class IncidentDefGroupIndexComponent : IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt Value;
    }
}
