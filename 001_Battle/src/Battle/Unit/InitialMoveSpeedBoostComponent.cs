/*
 * Stores the unit's initial move speed boost as an encoded float.
 */
using Entitas;

namespace Battle.Unit
{
    [Battle]
    public class InitialMoveSpeedBoostComponent : IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Value;
    }
}
