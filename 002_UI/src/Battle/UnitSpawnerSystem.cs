/*
 * Spawns units one at a time from an entity's queued spawn list each time its countdown timer runs
 * out, then re-arms the timer with the spawner's cool time. When an enemy spawner releases its
 * last queued unit, any enemy entry-type global skill is triggered as well.
 */
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using GameData.JsonObject;
using GameEnums;

namespace Battle
{
    public class UnitSpawnerSystem : ReactiveSystem<BattleEntity>
    {
        private BattleContext _battleContext;
        private BattleManagerContext _battleManagerContext;
        /// <summary>
        /// Entitas keeps this group current; it is searched only when an enemy spawner empties its
        /// queue.
        /// </summary>
        private IGroup<BattleEntity> _globalSkillInsts;

        public UnitSpawnerSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext =
                Contexts.BattleManager(_battleContext.battleName.Value);
            _globalSkillInsts = _battleContext.GetGroup(BattleMatcher.BattleGlobalSkillInst);
        }

        protected override ICollector<BattleEntity> GetTrigger(
            IContext<BattleEntity> context)
        {
            // Replacing a component also counts as entering the group, so timer updates from
            // elsewhere re-collect the entity; Filter then drops it until the timer is at or below
            // zero.
            return context.CreateCollector(
                BattleMatcher.AllOf(BattleMatcher.BattleUnitSpawner, BattleMatcher.BattleUnitSpawnList,BattleMatcher.Timer));
        }

        protected override bool Filter(BattleEntity entity)
        {
            return entity.hasBattleUnitSpawner && entity.hasBattleUnitSpawnList &&
                   entity.battleUnitSpawnList.List.Count>0 && entity.hasTimer && entity.timer.Value <= 0;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (BattleEntity entity in entities)
            {
                // Adding the cool time to the current value keeps any overshoot, so a timer at
                // -0.1 with a cool time of 2 becomes 1.9.
                entity.ReplaceTimer(entity.timer.Value + entity.battleUnitSpawner.CoolTime);
                if (entity.battleUnitSpawnList.List.Any())
                {
                    List<UnitSpawnData> list = entity.battleUnitSpawnList.List;
                    var data = list.First(); 

                    _battleContext.LogicService.SpawnUnit(data, entity);

                    // A count of 1 here means the unit just spawned is the last one, because the
                    // entry is removed only afterwards.
                    if (entity.battleTeam.Value == TeamType.Enemy && list.Count == 1)
                    {
                        var globalSkillInst = _globalSkillInsts.AsEnumerable()
                            .FirstOrDefault(instE =>
                                instE.battleGlobalSkillInst.Team == TeamType.Enemy &&
                                instE.battleGlobalSkillInst.GlobalSkill.IsEntryTypeSkill());
                        if (globalSkillInst != null)
                        {
                            var cEffect = _battleContext.CreateEntity();
                            cEffect.AddBattleGlobalSkillTriggered(TeamType.Enemy,
                                globalSkillInst.battleGlobalSkillInst.GlobalSkill);
                            cEffect.AddBattleTimerGlobalSkillPreDelay(globalSkillInst.battleGlobalSkillInst.GlobalSkill
                                .effectDelay);
                            var eEvent = _battleContext.CreateEntity();
                            eEvent.AddBattleEventGlobalSkillTriggered(globalSkillInst.battleGlobalSkillInst.GlobalSkill
                                .id,
                                globalSkillInst.battleGlobalSkillInst.Team);
                            eEvent.isBattleDestroyed = true;
                        }
                    }

                    // The head is removed after spawning, and the same list is passed to Replace
                    // so that the update is reported to the entity's listeners.
                    list.RemoveAt(0);
                    entity.ReplaceBattleUnitSpawnList(list);
                }
            }
        }
    }
}
