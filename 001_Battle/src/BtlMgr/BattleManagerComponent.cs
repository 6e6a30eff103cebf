/*
 * Declares unique BattleManager singletons: an initial time limit, a field-less state flag,
 * per-team entered and dead counters keyed by TeamType, and the current zone and wave.
 * WaveComponent raises Any events each time it is added or replaced.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using CodeStage.AntiCheat.ObscuredTypes;
namespace BtlMgr {

    [BattleManager,Unique]
    public partial class TimeLimitInitialComponent : IComponent {

        public ObscuredFloat Value;
    }

    [BattleManager,Unique]
    public partial class StateComponent : IComponent {
    }

    [BattleManager,Unique]
    public partial class UnitEnteredCountComponent : IComponent {

        /// <summary>
        /// The dictionaries are references, so changing a count in place raises no replace event.
        /// </summary>
        public System.Collections.Generic.Dictionary<GameEnums.TeamType, ObscuredInt> Value;
    }

    [BattleManager,Unique]
    public partial class UnitDeadCountComponent : IComponent {

        public System.Collections.Generic.Dictionary<GameEnums.TeamType, ObscuredInt> Value;
    }

    [BattleManager]
    [Unique, Event(EventTarget.Any)]
    public partial class WaveComponent : IComponent {

        public ObscuredInt Zone;
        public ObscuredInt Wave;

        public FF.Res.WaveSpawn WaveSpawnGen;
    }
}
