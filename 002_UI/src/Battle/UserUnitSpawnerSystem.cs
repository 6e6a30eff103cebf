/*
 * Spawns user-team units one at a time from a spawner's queued list, paced by the spawner's timer.
 * A reactive system on the battle context collects spawner entities when their spawner, spawn list
 * or timer components change. It lets through only user spawners with a non-empty list and an
 * expired timer, spawns the head of the list through the LogicService, and removes that entry.
 * When the spawned entry was the last one, it also fires the user team's entry-type global skill,
 * if one exists.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;

namespace Battle
{
    public class UserUnitSpawnerSystem : ReactiveSystem<BattleEntity>
    {
        private BattleContext _battleContext;
        private BattleManagerContext _battleManagerContext;

        /// <summary>
        /// This group of global skill instances is searched only after the final spawn.
        /// </summary>
        private IGroup<BattleEntity> _globalSkillInsts;

        public UserUnitSpawnerSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(battleContext.battleName.Value);
            _globalSkillInsts = _battleContext.GetGroup(BattleMatcher.BattleGlobalSkillInst);
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            // AllOf requires all three components, and replacing any of them, the timer included,
            // collects the spawner again for Filter.
            return context.CreateCollector(BattleMatcher.AllOf(BattleMatcher.BattleUnitSpawner, BattleMatcher.BattleUnitSpawnList, BattleMatcher.Timer));
        }

        protected override bool Filter(BattleEntity entity)
        {
            return entity.hasBattleUnitSpawner &&
                   entity.battleTeam.Value == GameEnums.TeamType.User &&
                   entity.hasBattleUnitSpawnList &&
                   entity.battleUnitSpawnList.List.Count > 0 &&
                   entity.hasTimer &&
                   entity.timer.Value <= 0;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            // Adding CoolTime to the current timer value keeps any overshoot: a timer at -0.2 with
            // CoolTime 3 becomes 2.8.
            foreach (var entity in entities)
            {
                //스폰 시간 설정
                entity.ReplaceTimer(entity.timer.Value + entity.battleUnitSpawner.CoolTime);

                //목록에서 처음 정보를 뽑아서 스폰한다.
                if (entity.battleUnitSpawnList.List.Any())
                {
                    var spawnList = entity.battleUnitSpawnList.List;
                    var spawnData = spawnList.First();

                    _battleContext.LogicService.SpawnUnit(spawnData, entity);

                    //소환이 완료되었을 때 마지막인 경우, 우군 소환 가진 유닛 사색 추가. (소환 중에 전개하면 즉시 타이밍을 잡지 못하기 때문.)
                    if (spawnList.Count == 1)
                    {
                        // Takes the first user-team instance whose skill is an entry type; any
                        // further matches are ignored.
                        BattleEntity globalSkillInstE = _globalSkillInsts.AsEnumerable().FirstOrDefault(instE =>
                            instE.battleGlobalSkillInst.Team == GameEnums.TeamType.User &&
                            instE.battleGlobalSkillInst.GlobalSkill.IsEntryTypeSkill());

                        if (globalSkillInstE != null)
                        {
                            // The triggered entity carries the skill's effectDelay as its
                            // pre-delay timer; the separate event entity is flagged
                            // isBattleDestroyed as soon as it is created.
                            var skillE = _battleContext.CreateEntity();
                            skillE.AddBattleGlobalSkillTriggered(GameEnums.TeamType.User, globalSkillInstE.battleGlobalSkillInst.GlobalSkill);
                            skillE.AddBattleTimerGlobalSkillPreDelay(globalSkillInstE.battleGlobalSkillInst.GlobalSkill.effectDelay);
                            
                            var eventE = _battleContext.CreateEntity();
                            eventE.AddBattleEventGlobalSkillTriggered(globalSkillInstE.battleGlobalSkillInst.GlobalSkill.id, globalSkillInstE.battleGlobalSkillInst.Team);
                            eventE.isBattleDestroyed = true;
                        }
                    }

                    //스폰 목록에서 제거
                    spawnList.RemoveAt(0);
                    // The list is changed in place, so this Replace is what raises the component
                    // event. The next expiry spawns the following entry, and once the list is
                    // empty, Filter rejects the spawner.
                    entity.ReplaceBattleUnitSpawnList(spawnList);
                }
            }
        }
    }
    
}
