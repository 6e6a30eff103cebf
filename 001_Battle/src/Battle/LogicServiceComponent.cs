/*
 * A unique holder, so one entity in the Battle context carries the shared LogicService instance.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Battle
{
    [Battle]
    [Unique]
    public sealed class LogicServiceComponent : IComponent
    {
        public LogicService instance;
    }
}
