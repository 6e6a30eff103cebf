/*
 * Holds a single context-wide list of TeamType values; Unique allows only one instance in the
 * BattleManager context.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using CodeStage.AntiCheat.ObscuredTypes;
namespace BtlMgr.AI {

    [BattleManager,Unique]
    public partial class TeamListComponent : IComponent {

        public System.Collections.Generic.List<GameEnums.TeamType> List;
    }
}
