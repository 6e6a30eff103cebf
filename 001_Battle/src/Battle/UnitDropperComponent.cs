using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

namespace Battle
{
    /// <summary>
    /// State of a dropped unit carried over: remaining cooldown, which is -1 when there is none, HP
    /// and its drop target.
    /// </summary>
    public class UnitDropData
    {
        //Drop한 유닛의 EID
        public int WorldEid;
        // 소환하고 남은 유닛의 스킬 쿨타임
        // 유닛에게 쿨타임이 없는 경우에 -1
        public ObscuredFloat SkillCooltime;
        // 소환하고 남은 유닛의 체력
        public ObscuredInt CurHP;
        //droptarget
        public int DropTargetUnitEid;

        /// <summary>
        /// Last known target position, used if the target is gone.
        /// </summary>
        public System.Numerics.Vector2 DropTargetLastPos;
    }

    /// <summary>
    /// Pending drops; each UnitDropList entry is read as paired with the UnitDropDelay entry at the
    /// same index.
    /// </summary>
    [Battle]
    public class UnitDropperComponent : Entitas.IComponent
    {
        public List<UnitDropData> UnitDropList;
        public List<float> UnitDropDelay;
    }
}
