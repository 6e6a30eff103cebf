/*
 * Stores the time left for HP restore as an encoded float.
 */
using Entitas;

namespace Battle.Unit
{
    [Battle]
    public class HPRestoreComponent : IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat TimeLeft;
    }
}
