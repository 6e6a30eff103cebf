/*
 * Links a grabbed unit to its grabber missile's entity id and a Vector2 position difference;
 * removal raises Self events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Numerics;

namespace Battle.Unit.Status
{
    [Battle]
    [Event(EventTarget.Self, EventType.Removed)]
    public class GrabbedComponent : IComponent
    {
        public int GrabberMissileEid;
        public Vector2 PosDiff;
    }
}
