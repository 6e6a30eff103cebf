/*
 * Flag with no data marking static immunity for bosses.
 */
using Entitas;

namespace Battle.Unit.Status
{
    [Battle]
    public class StaticImmuneForBossComponent : IComponent
    {
    }
}
