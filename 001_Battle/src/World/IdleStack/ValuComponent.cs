using Entitas;
using Entitas.CodeGeneration.Attributes;
using FF.Types.Valu;

namespace World.IdleStack
{
    /// <summary>
    /// Attaches one ValuObj to a World entity, with no change events.
    /// </summary>
    [World]
    public class ValuComponent : IComponent
    {
        public ValuObj Value;
    }
}
