using Entitas;

namespace Battle.Unit
{
    /// <summary>
    /// Flag with no data; its presence forbids the unit from moving.
    /// </summary>
    [Battle]
    public class MoveForbidden : IComponent
    {
    }
}
