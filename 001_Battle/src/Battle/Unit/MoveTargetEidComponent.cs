using Entitas;

namespace Battle.Unit
{
    /// <summary>
    /// Stores the move target as a plain int entity id.
    /// </summary>
    [Battle]
    public class MoveTargetEidComponent : IComponent
    {
        public int Value;
    }
}
