/*
 * Forbids skill attacks; unlike NormalAttackForbidden, it also carries a plain bool Value.
 */
using Entitas;

namespace Battle.Unit
{
    [Battle]
    public class SkillAttackForbidden: IComponent
    {
        public bool Value;
    }
}
