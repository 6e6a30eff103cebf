/*
 * Declares BattleManager components for defeat, pauses and restart requests, plus RestartReason,
 * which RestartComponent carries. A RestartReason is built from a ReasonT, and SetZone returns the
 * same object so calls can chain. For example, new RestartReason(ReasonT.ZoneSwitch).SetZone(3)
 * gives Reason ZoneSwitch and Zone 3. Without SetZone, Zone stays at its default of 0.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using CodeStage.AntiCheat.ObscuredTypes;
namespace BtlMgr.Proxy {

    [BattleManager]
    [Event(EventTarget.Any)]
    public partial class BattleDefeatedComponent : IComponent {

        public string BattleName;
        public GameEnums.BattleDefeatType DefeatType;
    }

    [BattleManager]
    public partial class PauseByBattleTutoComponent : IComponent {

        public ObscuredBool Pause;
        public int UnitEid;
    }

    [BattleManager]
    public partial class PauseBySkillComponent : IComponent {

        public ObscuredBool Pause;
        public ObscuredBool GlobalSkill;
        public int UnitEid;
    }

    public class RestartReason
    {
        public enum ReasonT
        {
            PartyChange,    // Restart due to party change.
            ZoneSwitch,     // Restart due to Zone switch.
            StoryOrEntryBattle, // Restart due to story or entry battle.
            Restart,
            ByUser,
            Time,
            ByFF,
            UserCommandIssue,
            GMTool,
        }
        public ReasonT Reason;
        public int Zone;
        public RestartReason(ReasonT reason) { Reason = reason; }
        public RestartReason SetZone(int zone) { Zone = zone; return this; }
    }
    [BattleManager]
    public partial class RestartComponent : IComponent {
        /// <summary>
        /// RestartReason is a class, so the component holds a reference, and changing its fields
        /// afterwards raises no replace event.
        /// </summary>
        public RestartReason Reason;
    }

    [BattleManager]
    public partial class SummonEnemiesComponent : IComponent {
    }
}
