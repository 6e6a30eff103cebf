/*
 * Declares a callback taking a WorldEntity and a skill level as int.
 */
using Entitas;

public interface IWorldEmbassySkillLevelListener
{
    void OnWorldEmbassySkillLevel(WorldEntity entity, int value);
}
