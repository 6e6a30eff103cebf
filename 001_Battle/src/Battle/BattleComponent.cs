/*
 * Declares the Battle-context Entitas components that describe an attack and what it carries:
 * status-effect chances and durations, buff payloads, splash and penetration shapes, projectile
 * kinds, hit visuals and a record of the attacker's stats, together with aura, protector, shield
 * and asset data. The classes hold data only and are partial because Entitas code generation adds
 * their accessors. Components with no fields are flags, and their presence on an entity is the
 * whole value. Most numeric fields use Obscured types. These keep the value encoded in memory and
 * convert implicitly to and from the plain type, so code reads and writes them like ordinary
 * numbers.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using CodeStage.AntiCheat.ObscuredTypes;
using FF.Res;
using System.Numerics;
using GameEnums;
namespace Battle {

    [Battle]
    public partial class AuraEidComponent : IComponent {

        /// <summary>
        /// EntityIndex makes Entitas keep a lookup from Value to the set of entities that hold it,
        /// so entities sharing a value are found without scanning the context. The index is
        /// non-unique, so one value can map to many entities.
        /// </summary>
        [EntityIndex]
        public int Value;
    }

    [Battle]
    public partial class CurProtectorCountComponent : IComponent {

        /// <summary>
        /// Reads and writes like an int through implicit conversions, but the count is stored
        /// encoded rather than as the raw number.
        /// </summary>
        public ObscuredInt Value;
    }

    [Battle]
    [Event(EventTarget.Any)]
    public partial class ProtectorInstComponent : IComponent {

        /// <summary>
        /// Non-unique index, so several protector instances may share one OwnerEID, and a lookup
        /// returns all of them as a set.
        /// </summary>
        [EntityIndex]
        public int OwnerEID;
        /// <summary>
        /// MaxProtectCount and Duration have the same names and types as in
        /// AttackProtectorComponent, so values carry across field by field.
        /// </summary>
        public ObscuredInt MaxProtectCount;
        public ObscuredFloat Duration;
    }

    [Battle]
    public partial class ShieldInstComponent : IComponent {

        /// <summary>
        /// Indexed the same way as ProtectorInstComponent.OwnerEID, so every shield instance of one
        /// owner comes back from a single lookup.
        /// </summary>
        [EntityIndex]
        public int OwnerEID;
        /// <summary>
        /// HP is a long here, matching AttackerInfoComponent.FinalHP and
        /// AttackBuffDataComponent.AttackerFinalHP, while the attack stats are floats.
        /// </summary>
        public ObscuredLong MaxHP;
        public ObscuredFloat Duration;
        public string EffPrefab;
    }

    [Battle]
    [Event(EventTarget.Any)]
    public sealed partial class AssetComponent : IComponent {
        /// <summary>
        /// Because of Event(EventTarget.Any), adding or replacing this component on any Battle
        /// entity notifies the generated Any listeners. These fields are plain strings, not
        /// obscured.
        /// </summary>
        public string name;
        public AssetType assetType;
        public string optionalID;
        public string assetBundleName;
    }

    [Battle]
    public partial class AttackActionIDComponent : IComponent {

        public ObscuredString Value;
    }

    [Battle]
    public partial class AttackTriggerActiveSkillBuffComponent : IComponent {
    }

    [Battle]
    public partial class AttackAlwaysCriticalComponent : IComponent {
    }

    [Battle]
    public partial class AttackBuffDataComponent : IComponent {

        /// <summary>
        /// Entitas allows only one instance of a component type per entity, so several buff
        /// descriptions need several entities.
        /// </summary>
        public string EffectID;
        public ActiveSkillEffectType BuffType;
        public EffectTarget TargetType;
        public StatTypeEnum statTypeEnum;
        public StatApplyTypeEnum statApplyTypeEnum;
        public ObscuredFloat Duration;
        public ObscuredFloat Value;
        public string EffPrefab;
        public string PsvEffID;
        /// <summary>
        /// These Attacker fields mirror a subset of AttackerInfoComponent's Final stats; crit rate,
        /// crit damage and the Hit stats are not carried. As value-type fields they keep what was
        /// written even if the attacker's stats change later.
        /// </summary>
        public ObscuredFloat AttackerFinalAD;
        public ObscuredFloat AttackerFinalAP;
        public ObscuredLong AttackerFinalHP;
        public ObscuredFloat AttackerFinalADIgnoreDef;
        public ObscuredFloat AttackerFinalAPIgnoreDef;
        public ObscuredFloat AttackerFinalADPene;
        public ObscuredFloat AttackerFinalAPPene;
        public ObscuredFloat AttackerFinalADAmp;
        public ObscuredFloat AttackerFinalAPAmp;
        public ObscuredFloat ADRate;
        public ObscuredFloat APRate;
        public ObscuredBool IsGoodEffect;
        public ObscuredBool Permanent;
    }

    [Battle]
    public partial class AttackBuffDataLinkComponent : IComponent {
        /// <summary>
        /// The component holds a reference to the list. Adding or removing items in place does not
        /// raise Entitas replace events; only replacing the component does. The field may be null
        /// if no list was supplied.
        /// </summary>
        public System.Collections.Generic.List<int> DataEids;
    }

    [Battle]
    public partial class AttackStunComponent : IComponent {

        /// <summary>
        /// The fourteen components from AttackStun through AttackSilence share this Pct and
        /// Duration shape. They are separate types, so one entity can carry several different ones
        /// but only one of each.
        /// </summary>
        public ObscuredFloat Pct;
        public ObscuredFloat Duration;
    }

    [Battle]
    public partial class AttackCurseComponent : IComponent {

        public ObscuredFloat Pct;
        public ObscuredFloat Duration;
    }

    [Battle]
    public partial class AttackShackleComponent : IComponent {

        public ObscuredFloat Pct;
        public ObscuredFloat Duration;
    }

    [Battle]
    public partial class AttackBanishComponent : IComponent {

        public ObscuredFloat Pct;
        public ObscuredFloat Duration;
    }

    [Battle]
    public partial class AttackAirborneComponent : IComponent {

        public ObscuredFloat Pct;
        public ObscuredFloat Duration;
    }

    [Battle]
    public partial class AttackDisarmComponent : IComponent {

        public ObscuredFloat Pct;
        public ObscuredFloat Duration;
    }

    [Battle]
    public partial class AttackSleepComponent : IComponent {

        public ObscuredFloat Pct;
        public ObscuredFloat Duration;
    }

    [Battle]
    public partial class AttackShrinkComponent : IComponent {

        public ObscuredFloat Pct;
        public ObscuredFloat Duration;
    }

    [Battle]
    public partial class AttackEnlargeComponent : IComponent {

        public ObscuredFloat Pct;
        public ObscuredFloat Duration;
    }

    [Battle]
    public partial class AttackCharmComponent : IComponent {

        public ObscuredFloat Pct;
        public ObscuredFloat Duration;
    }

    [Battle]
    public partial class AttackPuppetComponent : IComponent {

        public ObscuredFloat Pct;
        public ObscuredFloat Duration;
    }

    [Battle]
    public partial class AttackFearComponent : IComponent {

        public ObscuredFloat Pct;
        public ObscuredFloat Duration;
    }

    [Battle]
    public partial class AttackTauntComponent : IComponent {

        public ObscuredFloat Pct;
        public ObscuredFloat Duration;
    }

    [Battle]
    public partial class AttackSilenceComponent : IComponent {

        public ObscuredFloat Pct;
        public ObscuredFloat Duration;
    }

    [Battle]
    public partial class AttackCooltimeResetComponent : IComponent {

        /// <summary>
        /// Here Pct is paired with Value and ShowEff instead of a Duration.
        /// </summary>
        public ObscuredFloat Pct;
        public ObscuredFloat Value;
        public ObscuredBool ShowEff;
    }

    [Battle]
    public partial class AttackCancellableComponent : IComponent {
    }

    [Battle]
    public partial class AttackCustomCCEffectComponent : IComponent
    {
        public string EffectID;
    }

    [Battle]
    public partial class AttackCustomFollowFireProjectileComponent : IComponent
    {
        public string PrefabID;
    }

    [Battle]
    public partial class AttackCustomStartBoneComponent : IComponent
    {
        public string BoneName;
    }

    [Battle]
    public partial class AttackCustomStartPosComponent : IComponent
    {
        public Vector2 Value;
    }

    [Battle]
    public partial class AttackDamageDividerComponent : IComponent
    {
        public ObscuredInt Value;
    }

    [Battle]
    public partial class AttackDispelComponent : IComponent
    {
        public ObscuredFloat Pct;
    }

    [Battle]
    public partial class AttackDodgedComponent : IComponent
    {
    }

    [Battle]
    public partial class AttackForceCreateMissileComponent : IComponent
    {
    }

    [Battle]
    public partial class AttackGlowEffectComponent : IComponent
    {
        public Event.GlowColor Color;
    }

    [Battle]
    public partial class AttackGroupComponent : IComponent {
        /// <summary>
        /// Indexed, so every entity whose AttackGroup names a given AttackerEid is fetched in one
        /// lookup.
        /// </summary>
        [EntityIndex]
        public int AttackerEid;
        public AttackSuspendFlag AttackSuspendFlag;
    }

    [Battle]
    public partial class AttackGroupEidComponent : IComponent {
        [EntityIndex]
        public int Value;
    }

    [Battle]
    public partial class AttackHILLStunComponent : IComponent {
        /// <summary>
        /// Unlike the indexed Eid fields in this file, HILLEid is not indexed, so finding entities
        /// by it needs a scan.
        /// </summary>
        public ObscuredInt HILLEid;
        public ObscuredFloat Duration;
    }

    [Battle]
    public partial class AttackHitSoundComponent : IComponent {
        public string SoundID;
    }

    [Battle]
    public partial class AttackIgnoreDefComponent : IComponent
    {
    }

    [Battle]
    public partial class AttackLogicExtensionComponent : IComponent {
        /// <summary>
        /// The same in-place mutation rule as AttackBuffDataLinkComponent.DataEids applies:
        /// changing the list's items raises no replace event.
        /// </summary>
        public System.Collections.Generic.List<int> LogicEids;
    }

    [Battle]
    public partial class AttackMaxHPProportionDmgComponent : IComponent
    {
        public ObscuredFloat ChancePct;
        public ObscuredFloat ProportionPct;
    }

    [Battle]
    public partial class AttackProtectorComponent : IComponent {
        public ObscuredInt MaxProtectCount;
        public ObscuredFloat Duration;
    }

    [Battle]
    public partial class AttackPushUnitComponent : IComponent {
        public ObscuredFloat Pct;
        public ObscuredFloat Distance;
        public UnitPushType PushType;
    }

    [Battle]
    public partial class AttackRecoveryComponent : IComponent {
        public ObscuredFloat Pct;
    }

    [Battle]
    [Event(EventTarget.Any)]
    public sealed partial class SplashAttackComponent : IComponent {
        /// <summary>
        /// Holds two radii. SingleAtkToSplashAtkInfoComponent holds the same obscured pair, while
        /// HILLStunSplashAttackComponent has a single plain float.
        /// </summary>
        public ObscuredFloat Radius;
        public ObscuredFloat YRadius;
    }

    [Battle]
    [Event(EventTarget.Any)]
    public sealed partial class PenetrationAttackComponent : IComponent {
        /// <summary>
        /// As a HashSet, adding an eid that is already present changes nothing, so each unit
        /// appears at most once. Membership checks do not walk the collection.
        /// </summary>
        public System.Collections.Generic.HashSet<int> HitUnitEIDs;
    }

    [Battle]
    public sealed partial class PenetrationAttackExcludeUnitEidsComponent : IComponent
    {
        /// <summary>
        /// A List allows duplicates, and Contains walks every item. This and the OnlyFor list
        /// follow the same in-place mutation rule as the other list fields.
        /// </summary>
        public System.Collections.Generic.List<int> List;
    }

    [Battle]
    public sealed partial class PenetrationAttackOnlyForUnitEidsComponent : IComponent
    {
        public System.Collections.Generic.List<int> List;
    }

    [Battle]
    [Event(EventTarget.Self)]
    public sealed partial class MeleeAttackComponent : IComponent {
    }

    [Battle]
    [Event(EventTarget.Self)]
    public sealed partial class FollowFireAttackComponent : IComponent {
        /// <summary>
        /// Event(EventTarget.Self) notifies only listeners registered on this same entity when the
        /// component is added or replaced.
        /// </summary>
        public ObscuredBool TargetHit;
        public UnityEngine.Vector2 TargetPos;
    }

    [Battle]
    [Event(EventTarget.Self)]
    public sealed partial class CurveFireAttackComponent : IComponent {
        /// <summary>
        /// CurveFire, DropFire and CurveFireHeal each hold only a FlyingTime and raise Self events.
        /// </summary>
        public ObscuredFloat FlyingTime;
    }

    [Battle]
    [Event(EventTarget.Self)]
    public sealed partial class DropFireAttackComponent : IComponent {
        public ObscuredFloat FlyingTime;
    }

    [Battle]
    [Event(EventTarget.Self)]
    public sealed partial class CurveFireHealComponent : IComponent
    {
        public ObscuredFloat FlyingTime;
    }

    [Battle]
    public sealed partial class SingleAtkToSplashAtkInfoComponent : IComponent {
        public ObscuredFloat Radius;
        public ObscuredFloat YRadius;
    }

    [Battle]
    public sealed partial class ArealEffectComponent : IComponent {
        public EffectTarget Target;
        public ObscuredFloat Radius;
    }

    [Battle]
    [Event(EventTarget.Self)]
    public sealed partial class HelenaAttackComponent : IComponent {
        public ObscuredInt Order;
    }

    [Battle]
    public sealed partial class CarmelitaHealComponent : IComponent {
    }

    [Battle]
    [Event(EventTarget.Self)]
    public sealed partial class BEATRICEAnchorAttackStateComponent : IComponent {
        public BEATRICEAnchorAttackState State;
    }

    [Battle]
    [Event(EventTarget.Self)]
    public sealed partial class BEATRICEAnchorShotHitInterpolateComponent : IComponent {
        public UnityEngine.Vector2 ShotPos;
        public UnityEngine.Vector2 HitPos;

        public UnityEngine.Vector2 ShotPosDiff; // shot pos diff from specified bone on owner unit
        public UnityEngine.Vector2 HitPosDiff;  // hit pos diff from target pos
        public ObscuredFloat MissileSpeed;

        public ObscuredFloat ShotHitRateSpeed;
    }

    [Battle]
    [Event(EventTarget.Self)]
    public sealed partial class BEATRICEAnchorAttackComponent : IComponent {
        public UnityEngine.Vector2 TargetPos;
        public UnityEngine.Vector2 ReturnPos;
        public ObscuredFloat StayDelay;
        public ObscuredFloat ExtraLength;
    }

    [Battle]
    public sealed partial class BEATRICEAnchorAttackTargetDodged : IComponent {
    }

    [Battle]
    public partial class HILLAttackComponent : IComponent {
    }

    [Battle]
    public sealed partial class HILLStunAttackComponent : IComponent {
    }

    [Battle]
    public sealed partial class HILLStunSplashAttackComponent : IComponent {
        /// <summary>
        /// A plain float, unlike the obscured radii of SplashAttackComponent.
        /// </summary>
        public float Radius;
    }

    [Battle]
    public sealed partial class SplashAttackActionLimitInfoComponent : IComponent {
        /// <summary>
        /// LimitType and LimitOrder are plain strings, so a misspelt value is not caught at compile
        /// time.
        /// </summary>
        public ObscuredInt LimitCount;
        public string LimitType;    // "Single"/"Splash"/"Penetration"/"FollowFire"/"CurveFire"/"DropFire"/"ArealAction"
        public string LimitOrder;   // "First"/"Last"
    }
        
    [Battle]
    public partial class AttackUnitHitEffectComponent : IComponent {

        /// <summary>
        /// Both lists are references held by the component; editing their items in place raises no
        /// replace event.
        /// </summary>
        public System.Collections.Generic.List<string> HitEffectPrefabIDs;
        public System.Collections.Generic.List<string> CriEffectPrefabIDs;
        public UnitHitEffectType HitEffectType;
    }

    [Battle]
    public partial class AttackVampComponent : IComponent {

        public ObscuredFloat ADPct;
        public ObscuredFloat APPct;
    }

    [Battle]
    public partial class AttackViewExtensionComponent : IComponent {
        public System.Collections.Generic.List<int> ViewEIDs;
    }

    [Battle]
    public partial class AttackerInfoComponent : IComponent {

        /// <summary>
        /// Indexed, so the info entities for a given attacker Eid are found in one lookup.
        /// </summary>
        [EntityIndex]
        public int Eid;
        public int WorldEid;
        /// <summary>
        /// GDUnit and currentActiveSkillIDs are reference types, so later changes made through any
        /// other reference to the same objects appear here. The value-type stats below stay as they
        /// were written.
        /// </summary>
        public GameData.JsonObject.Unit GDUnit;
        public System.Collections.Generic.List<string> currentActiveSkillIDs;
        public ObscuredFloat FinalAD;
        public ObscuredFloat FinalAP;
        public ObscuredLong FinalHP;
        public ObscuredFloat FinalCriRate;
        public ObscuredFloat FinalCriDmg;
        public ObscuredFloat FinalADHit;
        public ObscuredFloat FinalAPHit;
        public ObscuredFloat FinalADPene;
        public ObscuredFloat FinalAPPene;
        public ObscuredFloat FinalADIgnoreDef;
        public ObscuredFloat FinalAPIgnoreDef;
        public ObscuredFloat FinalADAmp;
        public ObscuredFloat FinalAPAmp;
        public ObscuredFloat ADRate;
        public ObscuredFloat APRate;
        public TeamType Team;
        public Views.UnitArtInfo UnitArtInfo;
        public Vector2 LastPosition;
        public DirX LastFaceDir;
        public ObscuredInt IncidentGroupIndex;
    }
}
