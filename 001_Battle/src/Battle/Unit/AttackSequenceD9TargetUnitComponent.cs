using Entitas;
using System.Numerics;

namespace Battle.Unit
{
    /// <summary>
    /// Eid picks the dig-out hit unit; LastPosition lets the hit check run again if that unit is
    /// destroyed.
    /// </summary>
    [Battle]
    public class AttackSequenceD9TargetUnitComponent : IComponent
    {
        /// <summary>判定 hit 範圍要套用到的單位 (dig out 的時候)</summary>
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt Eid;
        /// <summary>上一次確認到的 D9Target 位置, 若 D9Target destroy 會用這個位置再判定一次 hit 範圍</summary>
        public Vector2 LastPosition;
    }
}
