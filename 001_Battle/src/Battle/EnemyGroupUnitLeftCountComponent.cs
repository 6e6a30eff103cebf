/*
 * Holds a list of obscured integers, one count per list position, on an entity.
 */
using System.Collections.Generic;

namespace Battle
{
    [Battle]
    public class EnemyGroupUnitLeftCountComponent : Entitas.IComponent
    {
        public List<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt> Value;
    }
}
