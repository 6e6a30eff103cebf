/*
 * Defines the status components a battle unit can carry, which BattleEntity's accessors create,
 * replace and remove at fixed indices. Timed statuses carry a Duration and taunt also records the
 * caster. Super armor pairs with a list of ints, the boss immunity flag has no fields, and the
 * teleporter holds a delay and a destination.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using Entitas.CodeGeneration.Attributes;
using Sirenix.OdinInspector;

// 单位身上可能会有的 Status
namespace Battle.Unit.Status 
{
    // 造成禁锢效果，不能移动、攻击和使用技能
    [DontDestroyOnReset]
    [Unique]
    public sealed class StunComponent : IComponent
    {
        public ObscuredFloat Duration;
    }

    // 造成沉默效果，不能使用技能
    [DontDestroyOnReset]
    [Unique]
    public sealed class SilenceComponent : IComponent
    {
        public ObscuredFloat Duration;
    }

    // 造成嘲讽效果，优先攻击施放者
    [DontDestroyOnReset]
    [Unique]
    public sealed class TauntComponent : IComponent
    {
        public ObscuredFloat Duration;
        /// <summary>
        /// The only status with a second field, so its Add and Replace accessors take two
        /// arguments.
        /// </summary>
        public ObscuredInt CastUnitEid;
    }
    
    // 造成迟缓效果，移动速度减少
    [DontDestroyOnReset]
    [Unique]
    public sealed class ShackleComponent : IComponent
    {
        public ObscuredFloat Duration;
    }

    [DontDestroyOnReset]
    [Unique]
    public sealed class ShrinkComponent : IComponent
    {
        public ObscuredFloat Duration;
    }

    [DontDestroyOnReset]
    [Unique]
    public sealed class PuppetComponent : IComponent
    {
        public ObscuredFloat Duration;
    }
    
    [DontDestroyOnReset]
    [Unique]
    public sealed class SleepComponent : IComponent
    {
        public ObscuredFloat Duration;
    }

    [DontDestroyOnReset]
    [Unique]
    public sealed class SuperArmorComponent : IComponent
    {
        public ObscuredFloat Duration;
    }

    [DontDestroyOnReset]
    [Unique]
    public sealed class SuperArmorSubStatusInstEidsComponent : IComponent
    {
        /// <summary>
        /// Kept by reference, so a list edited in place changes this component without raising an
        /// entity event.
        /// </summary>
        public List<int> Value;
    }

    [DontDestroyOnReset]
    [Unique]
    public sealed class StaticImmuneForBossComponent : IComponent
    {
    }
}

namespace Battle.Unit
{
    [DontDestroyOnReset]
    public sealed class TeleporterComponent : IComponent
    {
        public ObscuredFloat Delay;

        /// <summary>
        /// ShowInInspector makes Odin draw this System.Numerics.Vector2 field in the inspector.
        /// </summary>
        [Sirenix.OdinInspector.ShowInInspector]
        public System.Numerics.Vector2 Position;
    }
}
