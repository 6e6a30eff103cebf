/*
 * Stores one ObscuredInt step value on a battle entity in the Battle context.
 */
using CodeStage.AntiCheat.ObscuredTypes;

namespace Battle
{
    [Battle]
    public sealed class IncidentSlimeSpawnerStep : Entitas.IComponent
    {
        public ObscuredInt Value;
    }
}
