/*
 * A Unique data-less flag, so at most one battle entity carries it.
 */
using Entitas.CodeGeneration.Attributes;

namespace Battle.GlobalSkill {
    [Battle, Unique]
    public class PlayingEffectComponent : Entitas.IComponent
    {
    }
}
