/*
 * Announces that a global skill ended, naming the skill id and team to listeners for any entity.
 */
namespace Battle.Event
{
    [Battle, Entitas.CodeGeneration.Attributes.Event(Entitas.CodeGeneration.Attributes.EventTarget.Any)]
    public class GlobalSkillFinished : Entitas.IComponent
    {
        public string SkillID;
        public GameEnums.TeamType Team;
    }
}
