/*
 * Stores the skill cooltime bonus as a plain, unencoded float.
 */
using Entitas;

namespace Battle.Unit
{
    [Battle]
    public class SkillCooltimeBonusComponent : IComponent
    {
        public float Value;
    }
}
