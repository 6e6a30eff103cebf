/*
 * Flag with no data marking a unit that is using a skill.
 */
using Entitas;

namespace Battle.Unit
{
    [Battle]
    public class UsingSkillComponent : IComponent
    {
    }
}
