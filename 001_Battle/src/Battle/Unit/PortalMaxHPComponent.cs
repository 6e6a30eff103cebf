/*
 * Stores the portal's maximum HP as an encoded float.
 */
using Entitas;

namespace Battle.Unit
{
    [Battle]
    public class PortalMaxHPComponent : IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Value;
    }
}
