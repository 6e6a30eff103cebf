// Components of the battle context under Battle.View (same layout as their World.UIStat twins).
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Battle.View
{
    /// <summary>
    /// Self-targeted, so only listeners on the entity that gets it are told. Type names the kind of
    /// dispel.
    /// </summary>
    [Battle]
    [Event(EventTarget.Self)]
    public sealed class DispelHappenedComponent : IComponent { public GameEnums.DispelType Type; }

    /// <summary>
    /// Targets Any, so listeners anywhere hear when an entity gets it. Delay and Activated travel
    /// with Data.
    /// </summary>
    [Battle]
    [Event(EventTarget.Any)]
    public sealed class EffectDataComponent : IComponent { public Views.Effect.EffectData Data; public float Delay; public bool Activated; }

    [Battle]
    [Event(EventTarget.Any)]
    public sealed class EffectGroupComponent : IComponent { public Views.Effect.EditableEffectGroupData Data; public bool Activated; }

    /// <summary>
    /// Without an Event attribute, adding or replacing Value raises no generated event.
    /// </summary>
    [Battle]
    public sealed class IncidentGoldHPStepComponent : IComponent { public int Value; }

    [Battle]
    [Event(EventTarget.Self)]
    public sealed class RecoveryHappenedComponent : IComponent { public GameEnums.RecoveryType Type; }

    /// <summary>
    /// Targets Any. OwnerEid is a plain int, not an entity reference.
    /// </summary>
    [Battle]
    [Event(EventTarget.Any)]
    public sealed class UnitBodyEffectComponent : IComponent { public int OwnerEid; public string EffID; public string EffPrefab; public FF.EntityView.BattleView.BodyEffectClearType BodyEffectClearType; public float Duration; }
}
