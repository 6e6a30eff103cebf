/*
 * Holds nested lists of obscured world eids: an outer list whose items are inner lists of eids.
 */
using System.Collections.Generic;

namespace Battle
{
    [Battle]
    public sealed class EnemyGroupSpawnerGroupWorldEidsComponent : Entitas.IComponent
    {
        public List<List<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt>> Value;
    }
}
