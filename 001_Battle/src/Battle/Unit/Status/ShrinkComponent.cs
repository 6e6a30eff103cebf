/*
 * Shrink status with an encoded float duration; Self events fire when this component is removed
 * from the entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

namespace Battle.Unit.Status
{
    [Battle]
    [Event(EventTarget.Self, EventType.Removed)]
    public class ShrinkComponent : IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Duration;
    }
}
