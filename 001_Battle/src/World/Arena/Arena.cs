/*
 * World-context arena data. WorldAttribute is the same context attribute as [World], and
 * LastMatchTime is the only component here that notifies listeners on its own entity.
 */
using Entitas;

namespace World.Arena
{
    [WorldAttribute]
    public sealed class ArenaRankComponent : IComponent
    {
        public int Value;
    }

    [WorldAttribute]
    [Entitas.CodeGeneration.Attributes.Event(Entitas.CodeGeneration.Attributes.EventTarget.Self)]
    public sealed class LastMatchTimeComponent : IComponent
    {
        public double Value;
    }
}
