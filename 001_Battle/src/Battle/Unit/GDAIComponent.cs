/*
 * Holds two UnitAI game-data objects, one for normal attacks and one for skills.
 */
using Entitas;
using GameData.JsonObject;

namespace Battle.Unit
{
    [Battle]
    public class GDAIComponent : IComponent
    {
        public UnitAI NormalAI;
        public UnitAI SkillAI;
    }
}
