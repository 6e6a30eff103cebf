/*
 * Stores the encoded int index of the unit's activated skill on a Battle entity.
 */
using Entitas;

namespace Battle.Unit
{
    [Battle]
    public class ActivatedSkillIndexComponent : IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt Value;
    }
}
