/*
 * Describes one drop placed at a 2D position with a starting height. The drop kind is plain, while
 * the amount and wave are obscured ints, and a flag marks drops that come from a boss.
 */
using System.Numerics;

namespace Battle.Proxy                 {
    [Battle]
    public class DropComponent : Entitas.IComponent
    {
        public GameEnums.BattleDrop  Type;
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt         Value;
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt         Wave;
        public Vector2           Position;
        public float             StartHeight;

        public bool              IsFromBoss;
    }
}
