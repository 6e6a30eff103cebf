using Entitas;
using Entitas.CodeGeneration.Attributes;
using CodeStage.AntiCheat.ObscuredTypes;
namespace BtlMgr.TestBattle {

    [BattleManager]
    public partial class StartedComponent : IComponent {
    }

}
