/*
 * Stores the return jump position as a System.Numerics Vector2.
 */
using Entitas;
using System.Numerics;

namespace Battle.Unit
{
    [Battle]
    public class ReturnJumpPositionComponent : IComponent
    {
        public Vector2 Value;
    }
}
