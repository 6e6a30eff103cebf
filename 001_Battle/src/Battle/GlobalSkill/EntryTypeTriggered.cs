/*
 * Holds a team value on a battle entity, with no event generated.
 */
namespace Battle.GlobalSkill {
    [Battle]
    public class EntryTypeTriggered : Entitas.IComponent
    {
        public GameEnums.TeamType Team;
    }
}
