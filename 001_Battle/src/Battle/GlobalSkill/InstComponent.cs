/*
 * Pairs a global skill's data object with the team that owns it.
 */
namespace Battle.GlobalSkill {
    [Battle]
    public class InstComponent : Entitas.IComponent
    {
        public GameData.JsonObject.GlobalSkill GlobalSkill;
        
        public GameEnums.TeamType Team;
    }
}
