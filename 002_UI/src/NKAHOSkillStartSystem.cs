/*
 * When a unit's NKAHO skill-start timer reaches zero, runs one of three skill variants picked by
 * the unit's stored skill index: 0 is grab, 1 is fire, 2 is spore. The parameters come from the
 * unit's current active-skill data. Afterwards the index and timer components are removed, so each
 * start fires once. Grab makes a splash attack around the owner with a bind effect. Fire sends
 * curved missiles at random targets in range. Spore places an areal poison effect ahead of the
 * owner. Grab and spore also create a view effect entity.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using FENVOLIA.Helper;

public class NKAHOSkillStartSystem : ReactiveSystem<BattleEntity> {
    readonly BattleContext _battleContext;
    IGroup<BattleEntity> _units;

    private string[] FIRE_EFFS;
    readonly string GRAB_PLANT_BIND_EFF = "plants_bind_eff_1";
    const string SPORE_EFF_ID = "SPORE_PLANT_SHOT_EFF";
    /// <summary>
    /// Maps base effect IDs to the IDs used by the owner's skin, looked up through the unit's
    /// ViewID.
    /// </summary>
    readonly Views.ActiveSkill.SkinViewEffectSO _skinViewEffectSO;

    public NKAHOSkillStartSystem(BattleContext battleContext) : base(battleContext) {
        _battleContext = battleContext;
        _units = _battleContext.GetGroup(BattleMatcher.AllOf(BattleMatcher.BattleUnit, BattleMatcher.BattleUnitCombatStateAttack));
        _skinViewEffectSO = Views.ActiveSkill.SkinViewEffectSO.GetStatic("NKAHO");
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.BattleUnitNKAHOTimerSkillStart);
    }

    protected override bool Filter(BattleEntity entity) {
        // The value is checked again because the timer may have been removed, or replaced with a
        // positive value, after it was collected.
        return entity.hasBattleUnitNKAHOTimerSkillStart && entity.battleUnitNKAHOTimerSkillStart.Value <= 0;
    }

    protected override void Execute(List<BattleEntity> entities) {
        foreach (var e in entities) {
            // Only the first ID of the current active skill supplies the skill's parameters.
            var gdSkill = Contexts.Meta.GD.Get<GameData.JsonObject.UnitActiveSkill>(e.battleActiveSkillCurrentID.IDs[0]);

            // An index other than 0, 1 or 2 runs no variant, but both components are still removed
            // below.
            var val = e.battleUnitNKAHOSkillIndex.Value;
            if (val == 0) {
                this.ProcessGrabSkill(e, gdSkill);
            } else if (val == 1) {
                this.ProcessFireSkill(e, gdSkill);
            } else if (val == 2) {
                this.ProcessSporeSkill(e, gdSkill);
            }

            e.RemoveBattleUnitNKAHOSkillIndex();
            e.RemoveBattleUnitNKAHOTimerSkillStart();
        }
    }

    void ProcessGrabSkill(BattleEntity skillOwnerE, GameData.JsonObject.UnitActiveSkill gdSkill) {
        var atkRadius = gdSkill.valueA_s;
        // valueB_s is stored as a percentage, so 50 becomes a bonus of 0.5.
        float supportTime = gdSkill.valueB_s / 100f;
        var stunTimeAsEnemy = gdSkill.valueC_s;
        // The effect sits 5 units ahead of the owner in the direction it faces.
        int xOffset = skillOwnerE.battleFaceDir.Value == GameEnums.DirX.Left ? -5 : 5;

        var effGroupData = Contexts.Meta.ViewConstantService.GenerateEffectGroupData(skillOwnerE.battleGDUnit.GDUnit, 0);
        // Y follows the unit when the effect group is based on the unit; otherwise it uses the
        // spawner line's Y.
        var effPos = new System.Numerics.Vector2(skillOwnerE.position.Value.X + xOffset, effGroupData.yPosBaseType == Views.Effect.EffectPosBaseType.BaseUnit ? skillOwnerE.position.Value.Y : Contexts.Meta.ViewConstantService.GetSpawnerYPos(_battleContext));

        // The splash is centred on the owner's own position, not on the effect position computed
        // above.
        var attackGroupE = _battleContext.LogicService.CreateSplashAttackEntityByPos(skillOwnerE, -1, skillOwnerE.position.Value, atkRadius, 0.5f, GameEnums.AttackMode.Physical, 1, 0f);
        attackGroupE.AddBattleActiveSkillBonus(supportTime);

        // The stun is added only when the owner's faction is not Enemy.
        if (skillOwnerE.battleGDUnit.GDUnit.Faction != GameEnums.Faction.Enemy) {
            attackGroupE.AddBattleAttackStun(100f, stunTimeAsEnemy);
        }
        attackGroupE.AddBattleAttackCustomCCEffect(GRAB_PLANT_BIND_EFF);

        effGroupData.Pos = effPos.ToUnityVector();
        effGroupData.FaceDir = skillOwnerE.battleFaceDir.Value;
        effGroupData.behaviorData.Direction = skillOwnerE.battleFaceDir.Value;
        _battleContext.CreateEntity().AddBattleViewEffectGroup(effGroupData, false);
    }

    void ProcessFireSkill(BattleEntity skillOwnerE, GameData.JsonObject.UnitActiveSkill gdSkill) {
        var atkRadius = gdSkill.valueA_s;
        float supportTime = gdSkill.valueB_s / 100f;
        var missileCnt = (int)gdSkill.valueC_s;
        var initialDamageRate = gdSkill.valueD_s;
        var poisonDurationTime = gdSkill.valueE_s;
        var damageAttenuationRateByMissileIndex = gdSkill.valueF_s;

        // Candidates come from the opposing team and are narrowed to those within atkRadius. With
        // none in range the skill ends here: no attack group is made and the missile counter is
        // not advanced.
        var targetUnitEs = _battleContext.LogicService.GetTargetCandidateUnitsForOppTeam(skillOwnerE.battleTeam.Value).Where(unitE => _battleContext.LogicService.IsTargetInRange(skillOwnerE, unitE, atkRadius)).ToList();
        if (!targetUnitEs.Any()) {
            return;
        }

        var attackGroupE = _battleContext.LogicService.CreateAttackGroupEntity(skillOwnerE.id.Value, Battle.AttackSuspendFlag.None);
        // The battle name is the key passed to RandomService when picking targets and effects.
        var arg = _battleContext.battleName.Value;

        // A per-owner cast counter: 0 on the first fire cast, then one higher on each later cast.
        // It feeds the attenuation added to every missile below.
        skillOwnerE.ReplaceBattleUnitNKAHOFireSkillMissileIndex(skillOwnerE.hasBattleUnitNKAHOFireSkillMissileIndex ? skillOwnerE.battleUnitNKAHOFireSkillMissileIndex.Value + 1 : 0);

        string viewID = skillOwnerE.battleGDUnit.GDUnit.ViewID;
        var fireEffs = new string[] { 
            _skinViewEffectSO.GetEffectIDForSkin(viewID, "FIRE_PLANT_SHOT_EFF_1"), 
            _skinViewEffectSO.GetEffectIDForSkin(viewID, "FIRE_PLANT_SHOT_EFF_2")
        };

        // Missiles are staggered by 1/30 each. With 3 missiles the delays are 0, 1/30 and 2/30.
        // Target and effect are drawn at random for each missile, so one target can be picked more
        // than once.
        for (int i = 0; i < missileCnt; i++) {
            var missileE = _battleContext.LogicService.CreateCurveFireAttackEntityWithCustomProjectile(
                skillOwnerE,
                Contexts.Meta.RandomService.Element(arg, targetUnitEs),
                attackGroupE.id.Value,
                i * 1f/30, 
                GameEnums.AttackMode.Physical,
                Contexts.Meta.RandomService.Element(arg, fireEffs), 1);
            
            // Each missile carries the initial damage rate and poison duration, the support bonus,
            // and the cast counter with the attenuation rate.
            missileE.AddBattleSingleAtkToSplashAtkInfo(initialDamageRate, poisonDurationTime);
            missileE.AddBattleActiveSkillBonus(supportTime);
            missileE.AddBattleAttackAttenuation(skillOwnerE.battleUnitNKAHOFireSkillMissileIndex.Value, damageAttenuationRateByMissileIndex);
        }
    }

    void ProcessSporeSkill(BattleEntity skillOwnerE, GameData.JsonObject.UnitActiveSkill gdSkill) {
        var atkRadius = gdSkill.valueA_s;
        var poisonDurationTime = gdSkill.valueB_s;
        var attenuationRateByTicks = gdSkill.valueC_s;
        var poisonDurationTimeOfPeon = gdSkill.valueD_s;
        var attenuationRateByTicksOfPeon = gdSkill.valueE_s;

        var skillOwnerPos = skillOwnerE.position.Value;

        var attackGroupE = _battleContext.LogicService.CreateAttackGroupEntity(skillOwnerE.id.Value, Battle.AttackSuspendFlag.None);
        // The area is placed atkRadius ahead of the owner. For example, with owner X 10, radius 4
        // and facing right, it sits at X 14.
        var arealE = _battleContext.LogicService.CreateArealEffectByPos(
            skillOwnerE,
            attackGroupE.id.Value,
            new System.Numerics.Vector2(skillOwnerE.battleFaceDir.Value == GameEnums.DirX.Left ? (skillOwnerPos.X - atkRadius) : (skillOwnerPos.X + atkRadius), skillOwnerPos.Y),
            GameEnums.EffectTarget.ENEMY,
            atkRadius,
            0f,
            GameEnums.AttackMode.Physical);

        // The overrides apply to the named effect set in list order: the first holds the general
        // poison values and the second the peon poison values.
        _battleContext.LogicService.AppendActiveEffects(arealE, skillOwnerE, "HARDCODE_NKAHO_TYPE_B", new List<Battle.ActiveSkill.ActiveEffectOverride>() {
            // poison
            new Battle.ActiveSkill.ActiveEffectOverride() {
                NewDuration = poisonDurationTime,
                NewValuePct = attenuationRateByTicks,
            },
            // poison for peon
            new Battle.ActiveSkill.ActiveEffectOverride() {
                NewDuration = poisonDurationTimeOfPeon,
                NewValuePct = attenuationRateByTicksOfPeon,
            }
        });

        var viewE = _battleContext.CreateEntity();
        var SPORE_EFF_ID_ = _skinViewEffectSO.GetEffectIDForSkin(skillOwnerE.battleGDUnit.GDUnit.ViewID, SPORE_EFF_ID);
        // The visual sits 5 units ahead of the owner at the owner's Y, with a lifetime of 5.
        var effectData = new Views.Effect.EffectData() {
            Pos = new UnityEngine.Vector2(skillOwnerE.battleFaceDir.Value == GameEnums.DirX.Left ? (skillOwnerPos.X - 5) : (skillOwnerPos.X + 5), skillOwnerPos.Y),
            FaceDir = skillOwnerE.battleFaceDir.Value,
            PrefabID = SPORE_EFF_ID_,
            LifeTime = 5,
        };
        // The effect data is initialized with the battle name before it is attached to the view
        // entity.
        effectData.Initialize(_battleContext.battleName.Value);
        viewE.AddBattleViewEffectData(effectData, 0f, false);
    }
}
