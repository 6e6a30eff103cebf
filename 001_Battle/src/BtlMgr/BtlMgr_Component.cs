/*
 * Declares the Entitas components of the BattleManager context. Fieldless classes are flags that
 * mark the battle's current state or a one-off event. Classes marked Unique hold per-battle data
 * such as delta time, tick, time limit, entry and arena info, and incident or defense group
 * counters, and at most one entity in the context may carry each of them. Event(EventTarget.Any)
 * makes the Entitas generator emit listener interfaces that fire when the component is added. Many
 * fields use Anti-Cheat Toolkit Obscured types, which keep the value encoded in memory and convert
 * implicitly to the plain type. The only logic is the set of per-group count helpers, which treat
 * a zero count as a cleared group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using Entitas.CodeGeneration.Attributes;
using FF;
using FF.Res;
using GameEnums;

namespace BtlMgr
{
    #region Battle Manager Tags

    /// <summary>
    /// Unique, so the context holds a single background value, and Any listeners are told whenever
    /// it is set.
    /// </summary>
    [BattleManager, Unique]
    [Event(EventTarget.Any)]
    public class BackgroundIDComponent : IComponent
    {
        public string Value;
    }
    
    
    /// <summary>
    /// Each fieldless State* component is a flag: Entitas generates an is-property for it instead
    /// of add and replace methods, and the Any event lets listeners react when an entity enters
    /// that state.
    /// </summary>
    [BattleManager]
    [Event(EventTarget.Any)]
    public sealed class StateCombatComponent : IComponent
    {
    }

    [BattleManager]
    [Event(EventTarget.Any)]
    public sealed class StateContinueComponent : IComponent
    {
    }

    [BattleManager]
    [Event(EventTarget.Any)]
    public sealed class StateDefeatComponent : IComponent
    {
    }

    [BattleManager]
    [Event(EventTarget.Any)]
    public sealed class StatePrepareComponent : IComponent
    {
    }

    [BattleManager]
    [Event(EventTarget.Any)]
    public sealed class StateReadyComponent : IComponent
    {
    }

    /// <summary>
    /// Raised on the main battle's state entity when a village building is opened (FFInput.OpenVillageBuildingSystem).
    /// </summary>
    [BattleManager]
    public sealed class OpenVillageBuildingComponent : IComponent
    {
    }

    [BattleManager]
    [Event(EventTarget.Any)]
    public class StateRestartComponent : IComponent
    {
    }

    [BattleManager]
    [Event(EventTarget.Any)]
    public sealed class StateStoryComponent : IComponent
    {
    }

    [BattleManager]
    [Event(EventTarget.Any)]
    public sealed class StateTeardownComponent : IComponent
    {
    }

    /// <summary>
    /// Unique, so only one transition is pending at a time; it records the state being left, the
    /// state being entered and a float delay before the switch.
    /// </summary>
    [BattleManager, Unique]
    [Event(EventTarget.Any)]
    public sealed class StateTransitionComponent : IComponent
    {
        public BattleState TransitFrom;
        public BattleState TransitTo;
        public float TransitDelay;
    }

    /// <summary>
    /// Not unique, so a restart request rides on an ordinary entity together with its
    /// Proxy.RestartReason.
    /// </summary>
    [BattleManager]
    public sealed class TransitToRestartComponent : IComponent
    {
        public Proxy.RestartReason Reason;
    }

    [BattleManager]
    public sealed class TransitToDefeatComponent : IComponent
    {
        public BattleDefeatType Reason;
    }

    [BattleManager]
    [Event(EventTarget.Any)]
    public sealed class StateVictoryComponent : IComponent
    {
    }

    #endregion


    #region Context Data

    /// <summary>
    /// Unique per context, holding two float frame-time values side by side so readers can pick
    /// either one.
    /// </summary>
    [BattleManager, Unique]
    public class DeltaTimeComponent : IComponent
    {
        public float Value;
        public float UntouchedValue;
    }

    #endregion


    #region Input/action Components

    /// <summary>
    /// EventTarget.Self means only listeners registered on the same entity are notified when this
    /// flag is added; the trailing 1 is the event's priority among generated event systems.
    /// </summary>
    [BattleManager]
    [Event(EventTarget.Self, EventType.Added, 1)]
    public sealed class DestroyedComponent : IComponent
    {
    }

    
    #endregion

    #region NormalComponets

    [BattleManager]
    [Unique]
    public class EclipseAutoClearComponent:IComponent
    {
    }
    
    /// <summary>
    /// Plain strings, unlike the entry-battle components below, which use Obscured types.
    /// </summary>
    [BattleManager, Unique]
    public class ArenaInfoComponent : IComponent
    {
        public string BattleID;
        public string OpenID;
        public string OthPlGaUID;
    }

    /// <summary>
    /// 휴식처 탐험 상태 .  
    /// </summary>
    [BattleManager,Unique]
    public class EntryBattleCompletelyFinishedAtUIComponent:IComponent
    {
        
    }

    /// <summary>
    /// ObscuredString keeps the battle ID encoded in memory; reads convert it back to a string
    /// implicitly.
    /// </summary>
    [BattleManager, Unique]
    public class EntryBattleIDComponent : IComponent
    {
        public ObscuredString Value;
    }

    [BattleManager, Unique]
    public class EntryBattleOperaInfoComponent : IComponent
    {
        public ObscuredString OpenID;
        public ObscuredInt CostNo;
    }

    /// <summary>
    /// A 64-bit ObscuredLong, so a large running total will not overflow the way a 32-bit int
    /// would.
    /// </summary>
    [BattleManager,Unique]
    public class IncidentDpsAccumComponent : IComponent
    {
        public ObscuredLong Value;
    }


    [BattleManager,Unique]
    [Event(EventTarget.Any)]
    public class IncidentSlimeCountComponent : IComponent
    {
        public ObscuredInt Value;
    }
    
    

    /// <summary>
    /// One count per defense group, indexed by group; every helper below treats a value of 0 as a
    /// cleared group.
    /// </summary>
    [BattleManager, Unique]
    public class IncidentDefGroupIndexUnitLeftCountComponent : IComponent
    {
        public List<ObscuredInt> Value;

        
      

        /// <summary>
        /// All returns true on an empty list, so a battle with no groups counts as fully cleared; a
        /// null Value makes LINQ throw ArgumentNullException.
        /// </summary>
        public bool IsUnitLeftCountAllZero()
        {
            return Value.All(val => val == 0);
        }

        /// <summary>
        /// For Value = [3, 0, 2, 0] this returns 2.
        /// </summary>
        public int GetClearedGroupCount()
        {
            return Value.Count(val => val == 0);
        }

        /// <summary>
        /// Scans from the end so it finds the highest cleared index: [3, 0, 2, 0] gives 3, [0, 5]
        /// gives 0, and no zero (or an empty list) leaves the result at -1.
        /// </summary>
        public int GetLastClearedGroupIndex()
        {
            var idx = -1;
            for (var i = Value.Count - 1; i >= 0; --i)
                if (Value[i] == 0)
                {
                    idx = i;
                    break;
                }

            return idx;
        }
    }
    
    [BattleManager, Unique]
    public class IncidentDefGroupExtraTimeStatusComponent : IComponent
    {
        /// <summary>
        /// index 0번에 * 매 웨이브 몬스터 그룹 생성시 extratime 초를 세팅하고 (unusedtime에 extra가 있을 수 있음), 동시에 extratime이 사라질때까지 일반 몬스터 묶음이 추가로 스폰 안되도록 한다.
        /// index 1번에 * 매 웨이브 몬스터 그룹 생성시 현재 재생중인 웨이브의 몬스터 그룹의 unusedtime 값을 세팅한다. 매 웨이브 몬스터 그룹 생성시 extratime + unusedtime이 unusedtime으로 세팅됨.
        /// extratime 시간이 다 되면(혹은 unused time이 사라지면) 다음 몬스터 그룹 생성 기능을 켠다.
        ///
        /// 이 값이 필요한 이유는 스테이지 웨이브 몬스터를 생성할때 랜덤타입을 처리해야 함으로 몬스터를 바로 생성하기가 힘듬. 다음 몬스터 존재시 시간을 체크하여 생성하기 위함.
        /// </summary>
        public List<ObscuredFloat> Value;
    }


    /// <summary>
    /// Unique current group index; the Any event lets UI follow the group as it advances.
    /// </summary>
    [BattleManager,Unique]
    [Event(EventTarget.Any)]
    public class IncidentDefCurrentGroupIndexComponent : IComponent
    {
        public ObscuredInt Value;
    }

    /// <summary>
    /// Unique cleared-group total with its own Any event, kept separately from the per-group list
    /// above.
    /// </summary>
    [BattleManager,Unique]
    [Event(EventTarget.Any)]
    public class IncidentDefClearedGroupCountComponent : IComponent
    {
        public ObscuredInt Value;
    }


    [BattleManager, Unique]
    public class IncidentDefPortalDestroyedComponent : IComponent
    {
    }

    /// <summary>
    /// Room identity and grade and level are obscured; BattleSpawn is stored as a plain reference.
    /// </summary>
    [BattleManager, Unique]
    public class RoomInfoComponent : IComponent
    {
        public ObscuredString RoomID;
        public ObscuredInt RoomGrade;
        public ObscuredInt RoomLevel;
        public BattleSpawn BattleSpawn;
    }

  

    /// <summary>
    /// Not unique, so the flag marks whichever battle-manager entity it is set on.
    /// </summary>
    [BattleManager]
    public class MainBattleFirstReadyComponent : IComponent
    {
    }
    
    
    [BattleManager, Unique]
    public class PartyTypeComponent : IComponent
    {
        public PartyType Value;
    }


    /// <summary>
    /// Paused and Unpaused are two separate unique flags, each with its own Any event.
    /// </summary>
    [BattleManager, Unique]
    [Event(EventTarget.Any)]
    public class PausedComponent : IComponent
    {
    }

    [BattleManager, Unique]
    [Event(EventTarget.Any)]
    public class UnpausedComponent : IComponent
    {
    }

    [BattleManager]
    public class PreloadUnitFinishedComponent : IComponent
    {
        
    }
    
    /// <summary>
    /// Not unique: a float delay attached to the entity that is waiting to enter combat.
    /// </summary>
    [BattleManager]
    public class ReadyToCombatDelayComponent : IComponent
    {
        public float Value;
    }


    /// <summary>
    /// Pairs the API command string with its FuncResBase response in one unique component.
    /// </summary>
    [BattleManager, Unique]
    public class EntryBattleFinishedResComponent : IComponent
    {
        public string ApiCmd;
        public  FuncResBase Res;
    }

    [BattleManager, Unique]
    public sealed class SpecialComponent : IComponent
    {
    }

    /// <summary>
    /// Stores the boss unit's entity ID as an int, not an entity reference; Any listeners fire when
    /// it is set.
    /// </summary>
    [BattleManager, Unique]
    [Event(EventTarget.Any)]
    public sealed class StageBossAppearedComponent : IComponent
    {
        public int bossUnitEid;
    }

    [BattleManager]
    public class StoryFinishedComponent : IComponent
    {
    }
    
    /// <summary>
    /// FinishPrevious and AutoFinish are per-start options handed to whatever reacts to the story
    /// starting.
    /// </summary>
    [BattleManager]
    [Event(EventTarget.Any)]
    public class StoryStartedComponent : IComponent
    {
        public string StoryID;
        public bool FinishPrevious;
        public bool AutoFinish;
    }
    


    [BattleManager]
    public class StorySkippedComponent : IComponent
    {}
    
    
    
    /// <summary>
    /// Tick count is an ObscuredLong, unique in the context.
    /// </summary>
    [BattleManager, Unique]
    public class TickComponent : IComponent
    {
        public ObscuredLong Value;
    }

    /// <summary>
    /// Unique ObscuredFloat time limit; Any listeners are notified when it is set.
    /// </summary>
    [BattleManager, Unique]
    [Event(EventTarget.Any)]
    public class TimeLimitComponent : IComponent
    {
        public ObscuredFloat Value;
    }
    
    #endregion
}
