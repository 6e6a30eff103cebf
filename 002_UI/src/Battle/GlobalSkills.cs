using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using GameData.JsonObject;
using GameEnums;
using Utilities;

namespace Battle
{
    /// <summary>
    /// The reset system is added last so every skill system first sees the timer at or below zero
    /// in the same frame.
    /// </summary>
    public class GlobalSkillSystems : Feature
    {
        public GlobalSkillSystems(BattleContext battleContext)
        {
            Add(new GlobalSkillTimerSystem(battleContext));
            Add(new GlobalSkillIntervalTypeTriggerSystem(battleContext));

            Add(new GlobalSkillSystem_GS_BAZ_SYNERGY_4(battleContext));
            Add(new GlobalSkillSystem_GS_DEL_SYNERGY_4(battleContext));
            Add(new GlobalSkillSystem_GS_GOLDEN_SYNERGY_4(battleContext));
            Add(new GlobalSkillSystem_GS_PORT_SYNERGY_4(battleContext));
            Add(new GlobalSkillSystem_GS_ROYAL_SYNERGY_4(battleContext));
            Add(new GlobalSkillSystem_GS_UNDERDOG_SYNERGY_4(battleContext));

            Add(new GlobalSkillIntervalTimerResetSystem(battleContext));
        }
    }

    /// <summary>
    /// Refills the interval timer of a global skill after it has expired.
    /// </summary>
    public class GlobalSkillIntervalTimerResetSystem : ReactiveSystem<BattleEntity>
    {
        private readonly BattleContext _battleContext;

        public GlobalSkillIntervalTimerResetSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        #region Entitas Functions

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleGlobalSkillTimer);
        }

        protected override bool Filter(BattleEntity entity)
        {
            return entity.hasBattleGlobalSkillInst && entity.hasBattleGlobalSkillTimer &&
                   entity.battleGlobalSkillTimer.Value <= 0f;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var gs in entities)
            {
                // A skill with a zero or negative interval is never refilled, so it fires only
                // once.
                if (gs.battleGlobalSkillInst.GlobalSkill.triggerInterval <= 0) continue;

                //本处必须重新计算，外层Systems中判断时间是否归零是基于进入Execute函数前的时间值，无法感知Delta时间
                gs.ReplaceBattleGlobalSkillTimer(gs.battleGlobalSkillTimer.Value + gs.battleGlobalSkillInst.GlobalSkill.triggerInterval);
            }
        }

        #endregion
    }

    /**
     * 管理全局技能触发时机的处理，仅生成全局技能效果触发实体，本身不执行实际的全局技能效果逻辑
     */
    public class GlobalSkillSystemBase : ReactiveSystem<BattleEntity>
    {
        protected BattleContext _battleContext;
        protected BattleManagerContext _battleManagerContext;
        protected IGroup<BattleEntity> _units;

        protected GlobalSkill
            _gdSkill;

        protected string _skillID = "A_NULL";

        protected float
            _deckSkillBonusRate =
                1f; //卡组独有技增幅系数

        /// <summary>
        /// The skill record is loaded once from game data by id.
        /// </summary>
        protected GlobalSkillSystemBase(BattleContext battleContext, string skillID) : base(battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(battleContext.battleName.Value);
            _units = _battleContext.GetGroup(BattleMatcher.BattleUnit);

            _skillID = skillID;
            _gdSkill = Contexts.Meta.GD.Get<GlobalSkill>(_skillID);
        }

        #region Entitas Functions

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleTimerGlobalSkillPreDelay);
        }

        protected override bool Filter(BattleEntity entity)
        {
            return entity.hasBattleGlobalSkillTriggered && entity.battleGlobalSkillTriggered.GlobalSkill.id == _skillID &&
                   entity.hasBattleTimerGlobalSkillPreDelay && entity.battleTimerGlobalSkillPreDelay.Value <= 0 &&
                   !entity.isBattleDestroyed;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var e in entities)
            {
                // The trigger entity is consumed here; the finished event entity is born already
                // marked destroyed, so it lives only long enough to be observed.
                e.isBattleDestroyed = true;

                //本系统未进入Destroy状态，需要直接设置为内部的处理状态，并在此Execute函数处理结束时直接返回，参考UnitAddBuffSystem
                var globalSkillFinishedE = _battleContext.CreateEntity();
                globalSkillFinishedE.AddBattleEventGlobalSkillFinished(e.battleGlobalSkillTriggered.GlobalSkill.id, e.battleGlobalSkillTriggered.Team);
                globalSkillFinishedE.isBattleDestroyed = true;
            }
        }

        #endregion
    }

    public class
        GlobalSkillSystem_GS_BAZ_SYNERGY_4 : GlobalSkillSystemBase
    {
        public GlobalSkillSystem_GS_BAZ_SYNERGY_4(BattleContext battleContext) : base(battleContext,
            "GS_BAZ_SYNERGY_4")
        {
        }

        /// <summary>
        /// Heals every fighting unit of the triggering team whose region is BAZ by valueA percent
        /// of its final HP. Example: valueA 10 and HP 2000 give 200.
        /// </summary>
        protected override void Execute(List<BattleEntity> entities)
        {
            // The base call marks the trigger destroyed and raises the finished event before the
            // heals, but e stays readable for the team check.
            base.Execute(entities);

            foreach (var e in entities)
                foreach (var unitE in _units.AsEnumerable().Where
                (
                    unitE =>
                        unitE.battleTeam.Value == e.battleGlobalSkillTriggered.Team &&
                        unitE.battleGDUnit.GDUnit.region_s == "BAZ" &&
                        _battleContext.LogicService.IsBtlUnitInCombat(unitE)
                ))
                {
                    var healValue = unitE.battleFinalStatHP.Value.FloatMulti(_gdSkill.valueA / 100f);
                    _battleContext.LogicService.HealUnit(null, unitE, healValue);
                }
        }
    }
}
