/*
 * Pairs an attack index with an attack count, both held as ObscuredInt.
 */
using CodeStage.AntiCheat.ObscuredTypes;

namespace Battle.Unit
{
    public struct AttenuationAttackHitInfo
    {
        public ObscuredInt AttackIndex;
        public ObscuredInt AttackCount;
    }
}
