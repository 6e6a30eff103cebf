/*
 * Stores portal HP as an encoded float; Any-target events fire whenever it is added or replaced.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Battle.Unit
{
    [Battle]
    [Event(EventTarget.Any)]
    public class PortalHPComponent : IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Value;
    }
}
