/*
 * Stores three obscured floats on an entity: a start X position, a distance and a speed.
 */
using CodeStage.AntiCheat.ObscuredTypes;

namespace Battle
{
    [Battle]
    public class PeneAttackDistanceComponent : Entitas.IComponent
    {
        public ObscuredFloat StartXPos;

        public ObscuredFloat Distance;

        public ObscuredFloat Speed;
    }
}
