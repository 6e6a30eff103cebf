using System;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using GameEnums;

namespace Battle
{
    /// <summary>
    /// Shared spawner step: while the battle is in combat, each spawner of the handled teams whose timer has run
    /// out spawns the first unit of its list and waits its cool time again.
    /// </summary>
    public abstract class SpawnerSystemBase : IExecuteSystem
    {
        protected readonly BattleContext _battleContext;
        protected readonly BattleManagerContext _battleManagerContext;
        protected readonly IGroup<BattleEntity> _spawners;

        protected SpawnerSystemBase(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _spawners = _battleContext.GetGroup(BattleMatcher.AllOf(BattleMatcher.BattleUnitSpawner, BattleMatcher.BattleUnitSpawnList, BattleMatcher.BattleTeam));
        }

        protected abstract bool IsHandled(TeamType team);

        /// <summary>Called with each spawned unit.</summary>
        protected virtual void OnSpawned(BattleEntity spawnerE, BattleEntity unitE)
        {
        }

        public virtual void Execute()
        {
            if (_battleContext.isReadyToDeactivate) return;
            var stateE = _battleManagerContext.btlMgrStateEntity;
            if (stateE == null || !stateE.isBtlMgrStateCombat) return;

            foreach (var spawnerE in _spawners.GetEntities())
            {
                if (!IsHandled(spawnerE.battleTeam.Value)) continue;
                var list = spawnerE.battleUnitSpawnList.List;
                if (list.Count == 0) continue;
                if (!spawnerE.hasTimer)
                {
                    spawnerE.AddTimer(0f);
                }
                if (spawnerE.timer.Value > 0f) continue;

                spawnerE.ReplaceTimer(spawnerE.timer.Value + spawnerE.battleUnitSpawner.CoolTime);
                var data = list[0];
                list.RemoveAt(0);
                spawnerE.ReplaceBattleUnitSpawnList(list);

                var unitE = _battleContext.LogicService.SpawnUnit(data, spawnerE);
                if (unitE == null) continue;
                if (spawnerE.hasBattleUnitSpawnedCount) spawnerE.ReplaceBattleUnitSpawnedCount(spawnerE.battleUnitSpawnedCount.Value + 1);
                if (spawnerE.hasBattleUnitSpawnerSpeedBoost && !unitE.hasBattleUnitInitialMoveSpeedBoost)
                    unitE.AddBattleUnitInitialMoveSpeedBoost(spawnerE.battleUnitSpawnerSpeedBoost.Value);
                OnSpawned(spawnerE, unitE);
            }
        }
    }

    /// <summary>Idle battle: both teams' spawners spawn their lists.</summary>
    public class IdleBattleUnitSpawnerSystem : SpawnerSystemBase
    {
        public IdleBattleUnitSpawnerSystem(BattleContext battleContext) : base(battleContext) { }

        protected override bool IsHandled(TeamType team) { return true; }
    }

    /// <summary>Test battle: both teams' spawners spawn their lists.</summary>
    public class TestBattleUnitSpawnerSystem : SpawnerSystemBase
    {
        public TestBattleUnitSpawnerSystem(BattleContext battleContext) : base(battleContext) { }

        protected override bool IsHandled(TeamType team) { return true; }
    }

    /// <summary>Gold incident: the enemy spawners spawn their lists (the user's go through UserUnitSpawnerSystem); the
    /// wave's boss is the one whose damage taken is measured (IncidentDpsBossDmgAccumSystem).</summary>
    public class IncidentGoldBattleEnemyUnitSpawnerSystem : SpawnerSystemBase
    {
        public IncidentGoldBattleEnemyUnitSpawnerSystem(BattleContext battleContext) : base(battleContext) { }

        protected override bool IsHandled(TeamType team) { return team == TeamType.Enemy; }

        protected override void OnSpawned(BattleEntity spawnerE, BattleEntity unitE)
        {
            unitE.isBattleUnitIncidentDpsBoss = unitE.isBattleBoss;
        }
    }

    /// <summary>Crystal incident: the enemy spawners spawn their lists; each unit is one of the incident's slimes, whose
    /// kills are counted (IncidentCrystalBattleSlimeCountSystem). A spawner with a slime step whose list has run out gets
    /// its next slime from the room's spawn table: the step of the slimes killed so far is the spawner's step and gives its
    /// cool time; while fewer enemies than the step's maxMonCount are on the field, one of the step's spawn1 units (at
    /// spawn1UnitPct percent, else of its spawn2 units) is made at the step's level and bonus data and joins the enemy party.</summary>
    public class IncidentCrystalBattleEnemyUnitSpawnerSystem : SpawnerSystemBase
    {
        readonly IGroup<BattleEntity> _units;

        public IncidentCrystalBattleEnemyUnitSpawnerSystem(BattleContext battleContext) : base(battleContext)
        {
            _units = _battleContext.GetGroup(BattleMatcher.BattleUnit);
        }

        protected override bool IsHandled(TeamType team) { return team == TeamType.Enemy; }

        public override void Execute()
        {
            var stateE = _battleManagerContext.btlMgrStateEntity;
            if (!_battleContext.isReadyToDeactivate && stateE != null && stateE.isBtlMgrStateCombat)
            {
                foreach (var spawnerE in _spawners.GetEntities())
                {
                    if (spawnerE.hasBattleIncidentSlimeSpawnerStep && spawnerE.battleUnitSpawnList.List.Count == 0) AddNextSlime(spawnerE);
                }
            }
            base.Execute();
        }

        void AddNextSlime(BattleEntity spawnerE)
        {
            var battleName = _battleContext.battleName.Value;
            var step = Contexts.GameData.Get<GameData.JsonObject.RoomIncident>(_battleManagerContext.btlMgrRoomInfo.RoomID).SpawnTable
                .GetStepForValue(_battleManagerContext.btlMgrIncidentSlimeCount.Value);
            spawnerE.ReplaceBattleIncidentSlimeSpawnerStep(step.index);
            spawnerE.ReplaceBattleUnitSpawner((float)step.spawnCool);
            if (_units.AsEnumerable().Count(u => u.battleTeam.Value == TeamType.Enemy && !u.isBattleDestroyed && !u.isBattleUnitStateDead) >= step.maxMonCount) return;

            var unitID = Contexts.Meta.RandomService.Float(battleName, 0f, 100f) < step.spawn1UnitPct ? step.PickSpawn1Random() : step.PickSpawn2Random();
            if (unitID == null) return;
            var partyType = _battleManagerContext.btlMgrPartyType.Value.ToString();
            var unitE = Contexts.WorldInstService.CreateWorldInstEnemyUnit(unitID, step.unitLevel, partyType);
            Contexts.WorldUnitHelperService.AppendEnemyBonusData(unitE, step.unit_rarity, step.unit_atkFactor, step.unit_hpFactor, step.unit_gearGrade, step.unit_gearUpgrade);
            Contexts.WorldInstService.JoinEnemyParty(unitE, partyType);
            Contexts.WorldUnitHelperService.UpdatePassiveEffectByEnemyPartyMemberChange(Contexts.WorldInstService.GetEnemyParty(partyType));
            Contexts.WorldUnitHelperService.CalcAndReplaceAllUIStatsInParty(partyType, TeamType.Enemy);
            spawnerE.ReplaceBattleUnitSpawnList(new List<UnitSpawnData> { new UnitSpawnData(unitE.id.Value, false, _battleContext.LogicService.GetGenPos(battleName, spawnerE)) });
        }

        protected override void OnSpawned(BattleEntity spawnerE, BattleEntity unitE)
        {
            unitE.isBattleUnitIncidentSlime = true;
        }
    }

    /// <summary>Essence incident: the enemy spawners spawn their lists; each unit keeps the defense group it came with.</summary>
    public class IncidentEssenceBattleEnemyUnitSpawnerSystem : SpawnerSystemBase
    {
        public IncidentEssenceBattleEnemyUnitSpawnerSystem(BattleContext battleContext) : base(battleContext) { }

        protected override bool IsHandled(TeamType team) { return team == TeamType.Enemy; }

        protected override void OnSpawned(BattleEntity spawnerE, BattleEntity unitE)
        {
            if (spawnerE.hasBattleSpawnerIncidentDefGroupIndex && !unitE.hasBattleUnitIncidentDefGroupIndex)
                unitE.AddBattleUnitIncidentDefGroupIndex(spawnerE.battleSpawnerIncidentDefGroupIndex.Value);
        }
    }

    /// <summary>Group battles: the enemy spawner spawns the current group; each unit keeps its group index.</summary>
    public class GroupEnemyUnitSpawnerSystem : SpawnerSystemBase
    {
        public GroupEnemyUnitSpawnerSystem(BattleContext battleContext) : base(battleContext) { }

        protected override bool IsHandled(TeamType team) { return team == TeamType.Enemy; }

        protected override void OnSpawned(BattleEntity spawnerE, BattleEntity unitE)
        {
            if (spawnerE.hasBattleSpawnerSpawnGroupIndex)
                unitE.ReplaceBattleUnitSpawnGroupIndex(spawnerE.battleSpawnerSpawnGroupIndex.Value);
        }
    }

    /// <summary>
    /// Idle battle: an endless enemy spawner whose list has run out, and whose units are all gone from the field,
    /// gets its whole list again (at fresh positions), so the enemies keep coming.
    /// </summary>
    public class IdleBattleEnemySpawnerControlSystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;
        readonly IGroup<BattleEntity> _spawners;
        readonly IGroup<BattleEntity> _units;

        public IdleBattleEnemySpawnerControlSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _spawners = _battleContext.GetGroup(BattleMatcher.AllOf(BattleMatcher.BattleUnitSpawner, BattleMatcher.BattleEndlessSpawner, BattleMatcher.BattleUnitSpawnList));
            _units = _battleContext.GetGroup(BattleMatcher.BattleUnit);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate) return;
            foreach (var spawnerE in _spawners.GetEntities())
            {
                if (spawnerE.battleUnitSpawnList.List.Count > 0) continue;
                var team = spawnerE.battleTeam.Value;
                if (_units.AsEnumerable().Any(u => u.battleTeam.Value == team && !u.isBattleDestroyed && !u.isBattleUnitStateDead)) continue;

                var refill = spawnerE.battleEndlessSpawner.List
                    .Select(d => new UnitSpawnData(d.WorldEid, d.IsBoss, _battleContext.LogicService.GetGenPos(_battleContext.battleName.Value, spawnerE), d.CustomHP))
                    .ToList();
                spawnerE.ReplaceBattleUnitSpawnList(refill);
            }
        }
    }

    /// <summary>
    /// Group battles: when the enemy spawner has no group yet, or every unit of its current group is gone and
    /// more groups remain, the next group's spawn list is asked for (GroupEnemyUnitSpawnListGenSystem) after the
    /// group gap.
    /// </summary>
    public class StartNextEnemyGroupSpawnSystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;
        readonly BattleManagerContext _battleManagerContext;
        readonly IGroup<BattleEntity> _spawners;

        public StartNextEnemyGroupSpawnSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _spawners = _battleContext.GetGroup(BattleMatcher.AllOf(BattleMatcher.BattleUnitSpawner, BattleMatcher.BattleEnemyGroupSpawnerGroupWorldEids, BattleMatcher.BattleEnemyGroupUnitLeftCount));
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate) return;
            var stateE = _battleManagerContext.btlMgrStateEntity;
            if (stateE == null || !stateE.isBtlMgrStateCombat) return;

            foreach (var spawnerE in _spawners.GetEntities())
            {
                if (spawnerE.hasBattleTimerGroupEnemySpawnListGen && spawnerE.battleTimerGroupEnemySpawnListGen.Value > 0f) continue;
                int groupCount = spawnerE.battleEnemyGroupSpawnerGroupWorldEids.Value.Count;
                bool started = spawnerE.hasBattleSpawnerSpawnGroupIndex;
                int cur = started ? (int)spawnerE.battleSpawnerSpawnGroupIndex.Value : -1;
                if (started)
                {
                    if (cur + 1 >= groupCount) continue;
                    if (spawnerE.battleUnitSpawnList.List.Count > 0) continue;
                    if (spawnerE.battleEnemyGroupUnitLeftCount.Value[cur] > 0) continue;
                    if (spawnerE.hasBattleTimerGroupEnemySpawnListGen) continue;
                }

                if (!spawnerE.hasTimer) spawnerE.AddTimer(0f);
                spawnerE.ReplaceBattleTimerGroupEnemySpawnListGen(0f);
            }
        }
    }

    /// <summary>
    /// Essence incident: the enemy spawner's first group is asked for at once (as the group battles' first); when the
    /// enemy spawner's list has run out and no enemy is left on the field, the next enemy list is asked for after the
    /// battle's spawn delay.
    /// </summary>
    public class IncidentEssenceBattleStartNextGroupSpawnSystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;
        readonly BattleManagerContext _battleManagerContext;
        readonly IGroup<BattleEntity> _spawners;
        readonly IGroup<BattleEntity> _units;

        public IncidentEssenceBattleStartNextGroupSpawnSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _spawners = _battleContext.GetGroup(BattleMatcher.AllOf(BattleMatcher.BattleUnitSpawner, BattleMatcher.BattleUnitSpawnList, BattleMatcher.BattleTeam));
            _units = _battleContext.GetGroup(BattleMatcher.BattleUnit);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate) return;
            var stateE = _battleManagerContext.btlMgrStateEntity;
            if (stateE == null || !stateE.isBtlMgrStateCombat) return;

            foreach (var spawnerE in _spawners.GetEntities())
            {
                if (spawnerE.battleTeam.Value != TeamType.Enemy) continue;
                if (!spawnerE.hasBattleSpawnerIncidentDefGroupIndex)
                {
                    spawnerE.ReplaceBattleTimerInciEsncEnemySpawnListGen(0f);
                    continue;
                }
                if (spawnerE.battleUnitSpawnList.List.Count > 0) continue;
                if (spawnerE.hasBattleTimerInciEsncEnemySpawnListGen) continue;
                if (_units.AsEnumerable().Any(u => u.battleTeam.Value == TeamType.Enemy && !u.isBattlePortal && !u.isBattleDestroyed && !u.isBattleUnitStateDead)) continue;
                spawnerE.AddBattleTimerInciEsncEnemySpawnListGen(Views.Config.BattlePositionSO.GetStaticForBattleName(_battleContext.battleName.Value).InciEsncEnemySpawnDelay);
            }
        }
    }

    /// <summary>
    /// Essence incident: the battle is lost when the defended portal's HP is gone.
    /// </summary>
    public class IncidentEssenceBattlePortalDestroyedSystem : ReactiveSystem<BattleEntity>
    {
        readonly BattleContext _battleContext;
        readonly BattleManagerContext _battleManagerContext;

        public IncidentEssenceBattlePortalDestroyedSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleUnitPortalHP);
        }

        protected override bool Filter(BattleEntity entity)
        {
            return entity.isBattlePortal && entity.hasBattleUnitPortalHP && entity.battleUnitPortalHP.Value <= 0;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            var stateE = _battleManagerContext.btlMgrStateEntity;
            if (stateE == null || !stateE.isBtlMgrStateCombat) return;
            foreach (var portalE in entities)
            {
                portalE.ReplaceBattlePortalStateTransition(GameEnums.PortalState.Combat, GameEnums.PortalState.Dead);
            }
            stateE.ReplaceBtlMgrStateTransition(BattleState.Combat, BattleState.Defeat, 0f);
        }
    }
}
