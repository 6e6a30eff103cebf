/*
 * Stores a camera position as a System.Numerics Vector2, not a Unity vector.
 */
using Entitas;
using System.Numerics;

namespace Battle.Unit
{
    [Battle]
    public class CameraPositionComponent : IComponent
    {
        public Vector2 Value;
    }
}
