/*
 * Pairs a team with the global skill data object it triggered, with no event.
 */
namespace Battle.GlobalSkill
{
    [Battle]
    public class TriggeredComponent : Entitas.IComponent
    {
        public GameEnums.TeamType Team;
        public GameData.JsonObject.GlobalSkill GlobalSkill;
    }
}
