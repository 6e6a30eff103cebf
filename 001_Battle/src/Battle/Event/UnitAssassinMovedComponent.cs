/*
 * Records a move as start and end System.Numerics positions; only listeners on the same entity are
 * told.
 */
using System.Numerics;

namespace Battle.Event
{
    [Battle, Entitas.CodeGeneration.Attributes.Event(Entitas.CodeGeneration.Attributes.EventTarget.Self)]
    public class UnitAssassinMovedComponent : Entitas.IComponent
    {
        public Vector2 FromPos;
        public Vector2 ToPos;
    }
}
