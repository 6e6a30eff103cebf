/*
 * Holds a TeamType marked EntityIndex, so entities can be found by their team value.
 */
using Entitas.CodeGeneration.Attributes;

namespace Battle
{
    [Battle]
    public class TeamComponent : Entitas.IComponent
    {
        [EntityIndex]
        public GameEnums.TeamType Value;
    }
}
