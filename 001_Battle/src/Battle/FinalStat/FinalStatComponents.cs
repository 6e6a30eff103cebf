// Components of the battle context under Battle.FinalStat (same layout as their World.UIStat twins).
using Entitas;
using Entitas.CodeGeneration.Attributes;
using CodeStage.AntiCheat.ObscuredTypes;

namespace Battle.FinalStat
{
    /// <summary>
    /// All of these components are [Battle] and carry one Value. Every one of them is an
    /// ObscuredFloat except HP, so they read and write like floats while staying encrypted in
    /// memory.
    /// </summary>
    [Battle]
    public sealed class ADAmpComponent : IComponent { public ObscuredFloat Value; }

    [Battle]
    public sealed class ADComponent : IComponent { public ObscuredFloat Value; }

    [Battle]
    public sealed class ADDefComponent : IComponent { public ObscuredFloat Value; }

    [Battle]
    public sealed class ADDmgReduceComponent : IComponent { public ObscuredFloat Value; }

    [Battle]
    public sealed class ADDodComponent : IComponent { public ObscuredFloat Value; }

    [Battle]
    public sealed class ADHitComponent : IComponent { public ObscuredFloat Value; }

    [Battle]
    public sealed class ADIgnoreDefComponent : IComponent { public ObscuredFloat Value; }

    [Battle]
    public sealed class ADPeneComponent : IComponent { public ObscuredFloat Value; }

    [Battle]
    public sealed class ADResComponent : IComponent { public ObscuredFloat Value; }

    [Battle]
    public sealed class APAmpComponent : IComponent { public ObscuredFloat Value; }

    [Battle]
    public sealed class APComponent : IComponent { public ObscuredFloat Value; }

    [Battle]
    public sealed class APDefComponent : IComponent { public ObscuredFloat Value; }

    [Battle]
    public sealed class APDmgReduceComponent : IComponent { public ObscuredFloat Value; }

    [Battle]
    public sealed class APDodComponent : IComponent { public ObscuredFloat Value; }

    [Battle]
    public sealed class APHitComponent : IComponent { public ObscuredFloat Value; }

    /// <summary>
    /// APIgnoreDef, CridRes and HealInc exist only in this final set. The BaseStat set has no
    /// component of the same name for any of them.
    /// </summary>
    [Battle]
    public sealed class APIgnoreDefComponent : IComponent { public ObscuredFloat Value; }

    [Battle]
    public sealed class APPeneComponent : IComponent { public ObscuredFloat Value; }

    [Battle]
    public sealed class APResComponent : IComponent { public ObscuredFloat Value; }

    [Battle]
    public sealed class AtkDelayComponent : IComponent { public ObscuredFloat Value; }

    [Battle]
    public sealed class AtkRangeComponent : IComponent { public ObscuredFloat Value; }

    [Battle]
    public sealed class CooltimeComponent : IComponent { public ObscuredFloat Value; }

    [Battle]
    public sealed class CriDmgComponent : IComponent { public ObscuredFloat Value; }

    [Battle]
    public sealed class CridResComponent : IComponent { public ObscuredFloat Value; }

    [Battle]
    public sealed class CriRateComponent : IComponent { public ObscuredFloat Value; }

    /// <summary>
    /// HealInc is a final value with no BaseStat component of the same name. Whatever sets it
    /// cannot take it straight from a base component.
    /// </summary>
    [Battle]
    public sealed class HealIncComponent : IComponent { public ObscuredFloat Value; }

    /// <summary>
    /// [Event(EventTarget.Self)] makes Entitas generate a listener component and an event system.
    /// Listeners attached to the same entity are then called when its HP is added or replaced, once
    /// the generated event systems run. Value is an ObscuredLong, so HP here holds whole numbers
    /// only, unlike the float HP in BaseStat.
    /// </summary>
    [Battle]
    [Event(EventTarget.Self)]
    public sealed class HPComponent : IComponent { public ObscuredLong Value; }

    [Battle]
    public sealed class HPRestoreComponent : IComponent { public ObscuredFloat Value; }

    [Battle]
    public sealed class MoveSpeedComponent : IComponent { public ObscuredFloat Value; }
}
