/*
 * Stores an ObscuredLong value; Entitas reports each replacement to listeners on the same entity.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Numerics;

namespace Battle
{
    [Battle]
    [Event(EventTarget.Self)]
    public sealed class CurHPComponent : IComponent
    {
        public ObscuredLong Value;
    }
}
