using Entitas;
using Entitas.CodeGeneration.Attributes;
using CodeStage.AntiCheat.ObscuredTypes;
namespace BtlMgr.Listener {

    [BattleManager, Unique]
    public partial class UIComponent : IComponent {
    }
}
