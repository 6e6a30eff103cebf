/*
 * Holds the shared base for active-skill systems and the NULL_SKILL category that uses it
 * unchanged. Each instance loads its category's skills into a lookup. It reacts to triggered-skill
 * entities whose pre-skill delay has run out and whose skill belongs to that category. It consumes
 * each trigger by marking it destroyed, holds further skills of the owner through a pause-by-skill
 * proxy entity, and posts a world event for user-team units. Helpers check that an owner can act
 * and build a single-target melee attack.
 */
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using GameData;
using GameData.JsonObject;
using GameEnums;
using Views.ActiveSkill;
using Entitas;

namespace Battle
{
    public class ActiveSkillSystemBase : Entitas.ReactiveSystem<BattleEntity>
    {
        protected BattleContext _battleContext;
        protected BattleManagerContext _battleManagerContext;

        protected Entitas.IGroup<BattleEntity> _units;

        protected string _categoryID;

        /// <summary>
        /// Keyed by id_s. Add throws if the category lists the same id twice.
        /// </summary>
        protected Dictionary<string, UnitActiveSkill> _gdSkillDic = new Dictionary<string, UnitActiveSkill>();

        protected string _battleName;

        /// <summary>
        /// Proxy entities that mark a unit as paused by a skill; Execute reads them by UnitEid.
        /// </summary>
        protected Entitas.IGroup<BattleManagerEntity> _proxyPauseEs;


        protected ActiveSkillSystemBase(BattleContext battleContext, string categoryID) : base(battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(battleContext.battleName.Value);

            _units = _battleContext.GetGroup(BattleMatcher.BattleUnit);

            _categoryID = categoryID;
            // The category ID chooses which skills this system claims; Filter ignores triggers for
            // any other skill.
            var skills = Contexts.GameData.GetList<UnitActiveSkill>(categoryID);
            foreach (var skill in skills)
            {
                _gdSkillDic.Add(skill.id_s, skill);
            }

            _battleName = battleContext.battleName.Value;

            _proxyPauseEs = _battleManagerContext.GetGroup(BattleManagerMatcher.BtlMgrProxyPauseBySkill);
        }

        protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context)
        {
            // Fires when the pre-skill delay timer is added or replaced, including the replace to
            // 0 done by SkillDelay below.
            return context.CreateCollector(BattleMatcher.BattleTimerPreSkillDelay);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // All five checks must pass. Triggers for skills outside this category, still counting
            // down, or already consumed are left alone.
            return entity.hasBattleActiveSkillTriggered
                && _gdSkillDic.ContainsKey(entity.battleActiveSkillTriggered.SkillID)
                && entity.hasBattleTimerPreSkillDelay
                && (float)entity.battleTimerPreSkillDelay.Value <= 0
                && !entity.isBattleDestroyed;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var e in entities)
            {
                var skillOwnerE = _battleContext.GetEntityWithId(e.battleActiveSkillTriggered.OwnerEID);
                if (skillOwnerE == null)
                {
                    // A trigger whose owner is gone is discarded.
                    e.isBattleDestroyed = true;
                    continue;
                }
                // 如果角色被暫時暫停則暫時不創建主動技，等復原後再創建
                void SkillDelay()
                {
                    // Replacing the timer with 0 re-collects the entity, and 0 still passes
                    // Filter, so the trigger is retried on a later run until the owner's pause
                    // entry is gone.
                    e.ReplaceBattleTimerPreSkillDelay(0);
                }
                // Looks for a pause entry belonging to this owner. One from an earlier skill makes
                // this trigger wait.
                var sthPausedBySkill = _proxyPauseEs.AsEnumerable().FirstOrDefault(mgrE => mgrE.btlMgrProxyPauseBySkill.UnitEid == skillOwnerE.id.Value);
                if (sthPausedBySkill != null) {
                    SkillDelay();
                    continue;
                }

                // Marking the trigger destroyed consumes it, so it is processed only once.
                e.isBattleDestroyed = true;

                if (!skillOwnerE.battleGDUnit.GDUnit.IsMonsterTypeAnim())
                {
                    // Outside idle battles, a pause entry is created for the owner unless its unit
                    // uses monster-type animation. Later triggers of the same owner then wait at
                    // the check above.
                    if (_battleContext.battleName.Value != BattlePartyType.IdleBattle.ToString())
                        _battleManagerContext.CreateEntity().AddBtlMgrProxyPauseBySkill(false, false, skillOwnerE.id.Value);
                }

                if (skillOwnerE.battleTeam.Value == TeamType.User)
                { // HACK: 假設只有隊伍1需要 emit 對外事件
                    Contexts.World.CreateEntity().AddWorldBattleUnitActiveSkillUsed(skillOwnerE.battleGDUnit.GDUnit.id_s, _battleContext.battleName.Value);
                }
            }
        }

        /// <summary>
        /// An owner can act only if it exists, is in combat and is not disabled. Checks run in that
        /// order, so the null case returns before the LogicService is called.
        /// </summary>
        protected bool IsOwnerValid(BattleEntity skillOwnerE)
        {
            if (skillOwnerE == null)
            {
                return false;
            }

            if (!_battleContext.LogicService.IsBtlUnitInCombat(skillOwnerE))
            {
                return false;
            }

            if (_battleContext.LogicService.IsBtlUnitDisabled(skillOwnerE))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds a main melee attack from the owner to one target. A fresh attack group comes
        /// first because the attack entity is created inside it by group id. The skill bonus is
        /// attached, the hit effect is looked up from the owner's skin by ViewID, and the attack
        /// action is added last. The attack entity is returned.
        /// </summary>
        protected BattleEntity ProcessSimpleMeleeAttackToOneTargetType(BattleEntity skillOwnerE, BattleEntity targetE, float atkBonus, string attackActionID,
            AttackMode attackMode = AttackMode.NORMAL, float preDelay = 0f, UnitHitEffectType unitHitEffectType = UnitHitEffectType.Single)
        {
            var grp = _battleContext.LogicService.CreateAttackGroupEntity(skillOwnerE.id.Value);

            var atkE = _battleContext.LogicService.CreateMeleeAttackEntity(skillOwnerE, targetE, grp.id.Value, preDelay, attackMode);
            atkE.AddBattleActiveSkillBonus(atkBonus);

            var skin = SkinViewEffectSO.GetStatic(skillOwnerE.battleGDUnit.GDUnit.PrefabGroup);
            var attackHitEffectID = skin.GetEffectIDForSkin(skillOwnerE.battleGDUnit.GDUnit.ViewID, "HIT_EFF");
            // The same effect ID fills both lists; unitHitEffectType defaults to Single.
            atkE.ReplaceBattleAttackUnitHitEffect(new List<string> { attackHitEffectID }, new List<string> { attackHitEffectID }, unitHitEffectType);

            atkE.isBattleMainAttack = true;

            _battleContext.LogicService.AddAttackAction(atkE, attackActionID);

            return atkE;
        }
    }

    public class ActiveSkillSystem_A_NULL : ActiveSkillSystemBase
    {
        /// <summary>
        /// Uses the base behaviour unchanged for the NULL_SKILL category.
        /// </summary>
        public ActiveSkillSystem_A_NULL(BattleContext battleContext) : base(battleContext, "NULL_SKILL") { }
    }
}
