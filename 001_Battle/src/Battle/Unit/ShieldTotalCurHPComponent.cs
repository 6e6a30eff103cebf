/*
 * Encoded long total of current shield HP; Self events fire whenever it is added or replaced.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Battle.Unit
{
    [Battle]
    [Event(EventTarget.Self)]
    public class ShieldTotalCurHPComponent : IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredLong Value;
    }
}
