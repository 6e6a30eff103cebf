/*
 * Declares the Entitas component types of the World context. The attributes drive the Entitas code
 * generator, which produces the entity accessors, lookups and event listeners that other code
 * uses. [Event] makes generated systems notify listeners when a component is added or replaced.
 * [PrimaryEntityIndex] adds a per-value entity lookup, and [Unique] limits a component to a single
 * entity in the context. Fields of type ObscuredInt, ObscuredFloat and ObscuredString come from
 * the CodeStage anti-cheat library and keep their values in an obscured form in memory. These
 * components hold only data, so their values change only through the generated add, replace and
 * remove calls.
 */
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace World.WS {
    /// <summary>
    /// EventType.Added is also the attribute's default. With EventTarget.Any, the generated
    /// listener sits on any listening entity and hears each add or replace of this component on any
    /// World entity, but not its removal.
    /// </summary>
    [ World ]
    [Event(Entitas.CodeGeneration.Attributes.EventTarget.Any, Entitas.CodeGeneration.Attributes.EventType.Added)]
    public class PlayCountComponent : IComponent { public long Value; }

    /// <summary>
    /// PrimaryEntityIndex lets the generated context find the one entity holding a given key
    /// string. Two entities holding the same key at once make the Entitas index throw, so each key
    /// must belong to one entity only.
    /// </summary>
    [World]
    public class PlayKeyComponent : IComponent { [PrimaryEntityIndex] public   string Value; }
}

namespace World.User {
    /// <summary>
    /// Indexed the same way as PlayKey, so one config key string resolves to exactly one entity
    /// through the generated lookup.
    /// </summary>
    [World ]
    public class ConfigKeyComponent : IComponent { [PrimaryEntityIndex] public   string Value; }
    /// <summary>
    /// The four typed config value components share this Added-on-Any event pattern, so a listener
    /// is notified whichever typed value an entity is given.
    /// </summary>
    [World ]
    [Event(Entitas.CodeGeneration.Attributes.EventTarget.Any, Entitas.CodeGeneration.Attributes.EventType.Added)]
    public class ConfigBoolValueComponent : IComponent { public   bool Value; }
    [World ]
    [Event(Entitas.CodeGeneration.Attributes.EventTarget.Any, Entitas.CodeGeneration.Attributes.EventType.Added)]
    public class ConfigIntValueComponent : IComponent { public   int  Value; }
    [World ]
    [Event(Entitas.CodeGeneration.Attributes.EventTarget.Any, Entitas.CodeGeneration.Attributes.EventType.Added)]
    public class ConfigStringValueComponent : IComponent { public   string  Value; }
    [World ]
    [Event(Entitas.CodeGeneration.Attributes.EventTarget.Any, Entitas.CodeGeneration.Attributes.EventType.Added)]
    public class ConfigForDayComponent : IComponent { public   int Value; }

    /// <summary>
    /// Without an EventType this event fires on add and on replace, and removing the nickname
    /// raises no event.
    /// </summary>
    [World]
    [Event(Entitas.CodeGeneration.Attributes.EventTarget.Any)]
    public class NickNameComponent : IComponent { public string Value; }
    [World]
    [Event(Entitas.CodeGeneration.Attributes.EventTarget.Any)]
    public class NickChangeCountComponent : IComponent { public int Value; }
    [World ]
    public class  ArenaBattleCountComponent : IComponent { public int Value;}

    /// <summary>
    /// Plain data with no event, so changing either string notifies no listener and readers must
    /// query the entity themselves.
    /// </summary>
    [World]
    public class AccountInfoComponent : IComponent {
        public string AccountID;
        public string ServerID;
    }

    [World]
    public class GameUserIDComponent : IComponent {
        public string Value;
    }
    [World]
    [Event(Entitas.CodeGeneration.Attributes.EventTarget.Any)]
    public class GreetingComponent : IComponent { public string Value; }
    [World]
    [Event(Entitas.CodeGeneration.Attributes.EventTarget.Any)]
    public class PortraitComponent : IComponent { public string Value; }
    /// <summary>
    /// A field-less component is generated as a flag, set and read as a boolean on the entity
    /// instead of carrying a value.
    /// </summary>
    [World]
    public class SelfComponent : IComponent { }

    /// <summary>
    /// The field is named in lower case, and the generated accessors and Replace parameters take
    /// their names from it, so renaming it changes generated members that callers use.
    /// </summary>
    [World]
    [Event(Entitas.CodeGeneration.Attributes.EventTarget.Any)]
    public  class ChatChannerNoComponent : IComponent { public int value;}


    /// <summary>
    /// 创建角色时间
    /// </summary>
    [World]
    [Unique]
    public  class CreatePlayerTime:IComponent { public   double createDateStamp; }
}

namespace World.Unit {
    /// <summary>
    /// The list is a reference, so editing it in place raises no Entitas change. Reactive systems
    /// and events see a new value only when the component is replaced.
    /// </summary>
    [World]
    public class ActiveSkillCurrentIDComponent : IComponent { public List<string> IDs; }
    #region 孤调参数
    /// <summary>
    /// Two Event attributes give two listener kinds, one on the same entity and one on any entity,
    /// and both are raised on add or replace. Dirty and Avail always change together in one
    /// replace.
    /// </summary>
    [World ]
    [Event( EventTarget.Self )]
    [Event( EventTarget.Any )]
    public sealed class AscendAvailComponent : IComponent {
        public bool Dirty;
        public bool Avail;
    }
    /// <summary>
    /// ObscuredInt converts implicitly to and from int, so callers read and assign it like an
    /// ordinary integer while memory holds the obscured form.
    /// </summary>
    [World]
    public sealed class BodyLevelComponent: IComponent { public ObscuredInt Value; }
    #endregion

    [World ]
    public class DefaultPowerComponent: IComponent { public long Value; }
    /// <summary>
    /// A flag with no data and no event: its presence alone is the signal, and it is cleared by
    /// unsetting the flag.
    /// </summary>
    [World ]
    public class  DefaultPowerUpdateDirtyComponent:IComponent { }

    /// <summary>
    /// Unique, so the context holds at most one entity with this table. The nested dictionaries are
    /// keyed by string and then by faction, each giving a pair of ints, and in-place edits to them
    /// go unnoticed by Entitas.
    /// </summary>
    [World ]
    [Unique ]
    public class  DefaultPowerBaseUnits:IComponent { public Dictionary<string, Dictionary<GameEnums.Faction,Tuple<int,int>>> Data; }

    [World]
    public class RarityOverrideComponent : IComponent { public ObscuredInt Value; } // 越级突破覆盖初生稀有度
    /// <summary>
    /// Both rates travel in one component, so changing one rate means replacing the pair.
    /// </summary>
    [World]
    public class StageStatRateComponent : IComponent {
        public ObscuredFloat AtkRate;
        public ObscuredFloat HPRate;
    }
    [World]
    public class StageGearOverrideComponent : IComponent {
        public ObscuredInt GearGrade;
        public ObscuredInt GearUpgrade;
    }

    [World]
    [Event(EventTarget.Self)]
    public class FollowLevelComponent : IComponent { public ObscuredInt Value; }

    [World]
    [Event(EventTarget.Self)]
    public sealed class GearPartGAComponent: IComponent { public string gearGuid; }
    [World]
    [Event(EventTarget.Self)]
    public sealed class GearPartGBComponent: IComponent { public string gearGuid; }
    [World]
    [Event(EventTarget.Self)]
    public sealed class GearPartGCComponent: IComponent { public string gearGuid; }

    [World]
    [Event(EventTarget.Self)]
    public sealed class GearPartGABetterAvailComponent: IComponent { public bool Value; }
    [World]
    [Event(EventTarget.Self)]
    public sealed class GearPartGBBetterAvailComponent: IComponent { public bool Value; }
    [World]
    [Event(EventTarget.Self)]
    public sealed class GearPartGCBetterAvailComponent: IComponent { public bool Value; }

    /// <summary>
    /// Guid is both indexed and evented: each guid string identifies one entity, and Any-listeners
    /// hear when a guid is added or replaced.
    /// </summary>
    [World ]
    [Event( EventTarget.Any )]
    public sealed class GuidComponent : IComponent { [PrimaryEntityIndex] public string Value; }

    /// <summary>
    /// Holds a previous level with the time it last changed. COMMIT_DELAY is a const, so it is one
    /// shared value for every instance and not per-entity data.
    /// </summary>
    [World ]
    public sealed class OldLevelComponent : IComponent {
        public const float COMMIT_DELAY = 0.5f;
        public string UnitGuid;
        public int    OldLevel;
        public double LastChangedTime;
    }

    /// <summary>
    /// Three flag components with no data and no event; each is read as a boolean on the entity.
    /// </summary>
    [World]
    public class TestBattleMoveForbiddenComponent : IComponent { }
    [World]
    public class TestBattleNormalAtkForbiddenComponent : IComponent { }
    [World]
    public class TestBattleActiveSkillForbiddenComponent : IComponent { }

    /// <summary>
    /// Another mutable reference: writes into Dict go unnoticed by Entitas until the component is
    /// replaced.
    /// </summary>
    [World]
    public class UIStatRefComponent : IComponent { public Dictionary<string, int> Dict; }

    [World]
    [Event(EventTarget.Self)]
    public sealed class UpperPassiveSkillLevelComponent: IComponent { public ObscuredInt Value; }
    [World ]
    [Event( EventTarget.Self )]
    public sealed class UpperPassiveSkillLevelUpAvailComponent : IComponent { public bool Value; }
}

namespace World.UIStat {
    /// <summary>
    /// Every stat component in this namespace has the same shape, an ObscuredFloat Value with a
    /// Self event. Only listeners on the entity that owns the stat are told when it is added or
    /// replaced.
    /// </summary>
    [World]
    [Event(EventTarget.Self)]
    public sealed class ADComponent: IComponent { public ObscuredFloat Value; }
    [World]
    [Event(EventTarget.Self)]
    public sealed class ADDefComponent: IComponent { public ObscuredFloat Value; }
    [World]
    [Event(EventTarget.Self)]
    public sealed class ADDodComponent: IComponent { public ObscuredFloat Value; }
    [World]
    [Event(EventTarget.Self)]
    public sealed class ADHitComponent: IComponent { public ObscuredFloat Value; }
    [World]
    [Event(EventTarget.Self)]
    public sealed class ADResComponent: IComponent { public ObscuredFloat Value; }

    [World]
    [Event(EventTarget.Self)]
    public sealed class APComponent: IComponent { public ObscuredFloat Value; }
    [World]
    [Event(EventTarget.Self)]
    public sealed class APDefComponent: IComponent { public ObscuredFloat Value; }
    [World]
    [Event(EventTarget.Self)]
    public sealed class APDodComponent: IComponent { public ObscuredFloat Value; }
    [World]
    [Event(EventTarget.Self)]
    public sealed class APHitComponent: IComponent { public ObscuredFloat Value; }
    [World]
    [Event(EventTarget.Self)]
    public sealed class APResComponent: IComponent { public ObscuredFloat Value; }

    [World]
    [Event(EventTarget.Self)]
    public sealed class AtkDelayComponent: IComponent { public ObscuredFloat Value; }
    [World]
    [Event(EventTarget.Self)]
    public sealed class AtkRangeComponent: IComponent { public ObscuredFloat Value; }
    [World]
    [Event(EventTarget.Self)]
    public sealed class CooltimeComponent: IComponent { public ObscuredFloat Value; }

    [World]
    [Event(EventTarget.Self)]
    public sealed class CriDmgComponent: IComponent { public ObscuredFloat Value; }
    [World]
    [Event(EventTarget.Self)]
    public sealed class CriDmg_PComponent: IComponent { public ObscuredFloat Value; }
    [World]
    [Event(EventTarget.Self)]
    public sealed class CriRateComponent: IComponent { public ObscuredFloat Value; }

    [World]
    [Event(EventTarget.Self)]
    public sealed class TotalAtkComponent: IComponent { public ObscuredFloat Value; }
    [World]
    [Event(EventTarget.Self)]
    public sealed class TotalDefComponent: IComponent { public ObscuredFloat Value; }
    [World]
    [Event(EventTarget.Self)]
    public sealed class TotalDodComponent: IComponent { public ObscuredFloat Value; }
    [World]
    [Event(EventTarget.Self)]
    public sealed class TotalResComponent: IComponent { public ObscuredFloat Value; }
    [World]
    [Event(EventTarget.Self)]
    public sealed class TotalHitComponent: IComponent { public ObscuredFloat Value; }

    [World]
    [Event(EventTarget.Self)]
    public sealed class TotalPeneComponent: IComponent { public ObscuredFloat Value; }
    [World]
    [Event(EventTarget.Self)]
    public sealed class TotalDmgReduceComponent: IComponent { public ObscuredFloat Value; }
    [World]
    [Event(EventTarget.Self)]
    public sealed class TotalAmpComponent: IComponent { public ObscuredFloat Value; }
    [World]
    [Event(EventTarget.Self)]
    public sealed class TotalIgnoreDefComponent: IComponent { public ObscuredFloat Value; }

    [World ]
    [Event( EventTarget.Self )]
    public sealed class HPComponent : IComponent { public ObscuredFloat Value; }
    [World ]
    [Event( EventTarget.Self )]
    public sealed class HPRestoreComponent : IComponent { public ObscuredFloat Value; }    
    /// <summary>
    /// Unlike its neighbours, this component has no event and mixes a plain int with an
    /// ObscuredString, so changes to it notify no listener.
    /// </summary>
    [World ]
    public class InfoComponent : IComponent { public int OwnerUnitEID; public ObscuredString PartyID; }
    [World ]
    [Event( EventTarget.Self )]
    public sealed class MoveSpeedComponent : IComponent { public ObscuredFloat Value; }

    [World]
    [Event(EventTarget.Self)]
    public sealed class ADAmpComponent: IComponent { public ObscuredFloat Value; }
    [World]
    [Event(EventTarget.Self)]
    public sealed class APAmpComponent: IComponent { public ObscuredFloat Value; }

    [World]
    [Event(EventTarget.Self)]
    public sealed class ADPeneComponent: IComponent { public ObscuredFloat Value; }
    [World]
    [Event(EventTarget.Self)]
    public sealed class APPeneComponent: IComponent { public ObscuredFloat Value; }
    [World]
    [Event(EventTarget.Self)]
    public sealed class ADDmgReduceComponent: IComponent { public ObscuredFloat Value; }
    [World]
    [Event(EventTarget.Self)]
    public sealed class APDmgReduceComponent: IComponent { public ObscuredFloat Value; }

    [World]
    [Event(EventTarget.Self)]
    public sealed class ADIgnoreDefComponent: IComponent { public ObscuredFloat Value; }
    [World]
    [Event(EventTarget.Self)]
    public sealed class APIgnoreDefComponent: IComponent { public ObscuredFloat Value; }

    [World]
    [Event(EventTarget.Self)]
    public sealed class HealIncComponent: IComponent { public ObscuredFloat Value; }

    [World]
    [Event(EventTarget.Self)]
    public sealed class CridResComponent: IComponent { public ObscuredFloat Value; }

    /// <summary>
    /// Unique, so at most one entity carries a PartyID and its ExcludeDefaultParty choice at a
    /// time. The generated context Set call throws if such an entity already exists.
    /// </summary>
    [World ]
    [Unique ]
    public class UpdatePartyInfoComponent : IComponent { public string PartyID; public bool ExcludeDefaultParty; }
}

namespace World.Test {
    /// <summary>
    /// 关闭战斗力门槛检查
    /// </summary>
    [World]
    [Unique]
    public class PowerLimitOffComponent: IComponent { }
}

namespace World.StoryBook{
    /// <summary>
    /// Indexed by the ID string, so each story entity is found by its ID, and a duplicate ID on a
    /// second entity makes the index throw.
    /// </summary>
    [ World ]
    public class IDComponent : IComponent { [PrimaryEntityIndex] public   string Value; }
    [ World ]
    public class StartValComponent : IComponent { public   int Value; }
    /// <summary>
    /// A Self event lets listeners on the same entity react when the state value is added or
    /// replaced.
    /// </summary>
    [ World ]
    //记录剧情的开始和结束
    [Event(Entitas.CodeGeneration.Attributes.EventTarget.Self)]
    public class StateComponent : IComponent { public GameEnums.StoryBookState Value; }
}

namespace World.Social
{
    /// <summary>
    /// Indexed like the other key components, so each PlGaUID value resolves to one entity.
    /// </summary>
    [World ]
    public class PlGaUIDComponent : IComponent { [PrimaryEntityIndex]  public string Value; }
    /// <summary>
    /// Both the Self and the Any listeners fire on add or replace, each receiving the whole
    /// PlayerInfo object.
    /// </summary>
    [World]
    [Event( EventTarget.Self, EventType.Added )]
    [Event( EventTarget.Any, EventType.Added )]
    public class PlayerInfoComponent : IComponent { public   FF.Res.PlayerInfo Value; }
    /// <summary>
    /// A separate component without an event, so updating this time does not trigger the PlayerInfo
    /// listeners.
    /// </summary>
    [World]
    public class PlayerInfoUpdateTimeComponent : IComponent { public double Value; }
    [World]
    public class ArenaLoopRecordComponent:IComponent { public FF.Res.ArenaLoopRecord Value; }
    /// <summary>
    /// Not indexed, unlike the key components, so there is no generated lookup by this value.
    /// </summary>
    [World ]
    public class PartySubIDComponent:IComponent { public   string Value; }
}

namespace World.Shop  {
    /// <summary>
    /// One entity per display ID string; a duplicate ID on a second entity makes the index throw.
    /// </summary>
    [ World ]
    public class DisplayIDComponent:IComponent { [PrimaryEntityIndex ]    public   string Value; }
}
