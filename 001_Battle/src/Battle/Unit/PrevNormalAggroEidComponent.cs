/*
 * Stores the previous normal aggro target as a plain int entity id.
 */
using Entitas;

namespace Battle.Unit
{
    [Battle]
    public class PrevNormalAggroEidComponent : IComponent
    {
        public int Value;
    }
}
