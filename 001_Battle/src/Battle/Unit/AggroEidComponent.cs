/*
 * Stores the aggro target as a plain, unencoded int entity id.
 */
using Entitas;

namespace Battle.Unit
{
    [Battle]
    public class AggroEidComponent : IComponent
    {
        public int Value;
    }
}
