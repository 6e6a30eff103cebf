/*
 * Grants immunity to RcvyDsp for an encoded float duration.
 */
using Entitas;

namespace Battle.Unit.Status
{
    [Battle]
    public class ImmuneToRcvyDspComponent : IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Duration;
    }
}
