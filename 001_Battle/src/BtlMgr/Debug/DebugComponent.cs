/*
 * Unique BattleManager debug components: one holds an int Mode, and the other is a field-less
 * flag.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using CodeStage.AntiCheat.ObscuredTypes;
namespace BtlMgr.Debug {

    [BattleManager,Unique]
    public partial class NoDieByDamageComponent : IComponent {

        public int Mode;
    }

    [BattleManager, Unique]
    public partial class SuppressDamageLogComponent : IComponent
    {
    }
}
