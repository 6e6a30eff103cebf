/*
 * Encoded int owner entity id marked [EntityIndex], so every entity of one owner can be found.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using GameEnums;

namespace Battle.Unit.Status
{
    [Battle]
    public class OwnerEidComponent : IComponent
    {
        [EntityIndex]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt Value;
    }
}
