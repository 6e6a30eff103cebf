/*
 * Flag with no data; its presence alone marks aggro as locked.
 */
using Entitas;

namespace Battle.Unit
{
    [Battle]
    public class AggroLockedComponent : IComponent
    {
    }
}
