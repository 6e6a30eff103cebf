/*
 * Declares BattleManager components marked Event(EventTarget.Any). Adding or replacing one
 * notifies every registered Any listener with its fields. IdleBattleTeardowned and
 * MainBattleRestarted have no fields and signal by their presence alone.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using CodeStage.AntiCheat.ObscuredTypes;
namespace BtlMgr.Event {

    [BattleManager]
    [Event(EventTarget.Any)]
    public partial class IncidentWaveExtraTimeAddedComponent : IComponent {

        public float Value;
    }

    [BattleManager]
    [Event(EventTarget.Any)]
    public partial class Tuto1Unit : IComponent
    {

        public int UnitEid;
        public int TutoIdx;
    }

    [BattleManager]
    [Event(EventTarget.Any)]
    public partial class IdleBattleTeardownedComponent : IComponent
    {
    }

    [BattleManager]
    [Event(EventTarget.Any)]
    public partial class MainBattleRestartedComponent : IComponent
    {
    }

    [BattleManager]
    [Event(EventTarget.Any)]
    public partial class StoryFinishPendingComponent : IComponent
    {
        public string StoryID;
    }
}
