/*
 * Describes one drop: its type, 2D position, start height, show delay and a custom asset path.
 */
using System.Numerics;

namespace Battle
{
    [Battle]
    public class DropItemComponent : Entitas.IComponent
    {
        public GameEnums.BattleDrop Type;

        public Vector2 Position;

        public float StartHeight;
        
        public float ShowDelay;

        public string customSOPath;
    }
}
