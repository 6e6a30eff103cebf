/*
 * Holds a flight time, a fixed 2D destination and an owner eid; Entitas notifies the entity's own
 * listeners when it is replaced.
 */
using System.Numerics;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas.CodeGeneration.Attributes;

namespace Battle
{
    [Battle]
    [Event(EventTarget.Self)]
    public sealed class FixedDestinationMissileComponent : Entitas.IComponent
    {
        public ObscuredFloat FlyingTime;
        
        public Vector2 DestPos;

        public int OwnerEid;
    }
}
