/*
 * Stores the token's parent as a plain int entity id.
 */
using Entitas;

namespace Battle.Unit
{
    [Battle]
    public class TokenParentEidComponent : IComponent
    {
        public int Value;
    }
}
