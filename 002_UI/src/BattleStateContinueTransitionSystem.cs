/*
 * Resets the User side for another round when the battle-manager entity's state transition into
 * Continue is due, and clears the Continue flag when a due transition leaves Continue. On entry,
 * the enter system restarts the time limit and heals and recharges User units still on the field.
 * It queues spawns for in-field deck units that have no unit entity, resets join cooltimes for the
 * deck units, refreshes out-of-field units and their OFD passive effects, and rewrites the entered
 * and dead counters. Both systems react to the same BtlMgrStateTransition component and tell entry
 * from exit by TransitTo versus TransitFrom.
 */
using System.Linq;
using System.Collections.Generic;

using Entitas;
using Battle;

using CodeStage.AntiCheat.ObscuredTypes;

using ZalsaVo;

/// <summary>
/// Reactive system that sets up the Continue state once the pending transition into it has no delay
/// left.
/// </summary>
public class BattleStateContinueTransitionOnEnterSystem : ReactiveSystem<BattleManagerEntity>
{
    protected readonly BattleManagerContext _battleManagerContext;
    protected readonly BattleContext _battleContext;

    protected GameEnums.PartyType _partyType;

    public BattleStateContinueTransitionOnEnterSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
    {
        _battleManagerContext = battleManagerContext;
        // The battle context is looked up by the manager context's battle name, so that battle
        // context must already exist when this system is built.
        _battleContext = Contexts.Battle(battleManagerContext.battleName.Value);
    }

    protected override Entitas.ICollector<BattleManagerEntity> GetTrigger(Entitas.IContext<BattleManagerEntity> context)
    {
        return context.CreateCollector(BattleManagerMatcher.BtlMgrStateTransition);
    }

    protected override bool Filter(BattleManagerEntity entity)
    {
        // Entities whose transition still has a positive delay are collected but dropped here, so
        // nothing happens until the delay is zero or less.
        return entity.hasBtlMgrStateTransition && entity.btlMgrStateTransition.TransitTo == GameEnums.BattleState.Continue && entity.btlMgrStateTransition.TransitDelay <= 0;
    }

    protected override void Execute(List<BattleManagerEntity> entities)
    {
        // SingleEntity expects exactly one matching entity in the batch.
        var e = entities.SingleEntity();
        e.isBtlMgrStateContinue = true;

        // The running limit and its initial value both get the same constant, so the countdown
        // starts again from full.
        float timeLimit = Contexts.GetConstant<float>("ROOM_BATTLE_TIME_LIMIT");
        _battleManagerContext.ReplaceBtlMgrTimeLimit(timeLimit);
        _battleManagerContext.ReplaceBtlMgrTimeLimitInitial(timeLimit);

        BattleEntity ownerInFieldUnitsE = _battleContext.LogicService.GetInFieldUnitsEntity(GameEnums.TeamType.User);

        var battleUnitSpawnDatas = new List<UnitSpawnData>();

        // A copy, so removing eids of units already present does not change the deck's own
        // in-field list.
        var worldEids = new List<int>(ownerInFieldUnitsE.battleDeckInFieldUnits.WorldEids);

        // Each User unit with a world eid keeps its entity: its eid leaves the spawn list
        // (List.Remove drops only the first match) and its HP and active-skill cooltime return to
        // the final stats. Example: in-field eids [5, -1, 8] with a live unit for 5 leave [-1, 8].
        foreach (var unitE in _battleContext.GetGroup(BattleMatcher.BattleUnit).AsEnumerable().Where(
            unitE => unitE.battleTeam.Value == GameEnums.TeamType.User &&
                    unitE.hasBattleUnitWorldEid)
            )
        {
            worldEids.Remove(unitE.battleUnitWorldEid.Value);

            unitE.ReplaceBattleCurHP(unitE.battleFinalStatHP.Value);
            unitE.ReplaceBattleActiveSkillCooltime(unitE.battleFinalStatCooltime.Value);
        }

        // Spawn slots are looked up by world eid for the eids still left, and the first User-team
        // spawner supplies the base position for every spawn.
        var slotsForUnits = SpawnUtil.GetSpawnSlotsForUnits(_battleContext.battleName.Value, worldEids);
        var ownerSpawnE = _battleContext.GetGroup(BattleMatcher.BattleUnitSpawner).AsEnumerable().FirstOrDefault(
            sE => sE.battleTeam.Value == GameEnums.TeamType.User
            );

        foreach (int worldEid in worldEids)
        {
            // Negative entries are skipped, so in the example only eid 8 gets spawn data.
            if (worldEid < 0)
            {
                continue;
            }

            int spawnSlotIndex = slotsForUnits[worldEid];
            var genPos = Contexts.Meta.ViewConstantService.GetUnitGenPos(_battleContext.battleName.Value, spawnSlotIndex, ownerSpawnE.position.Value);
            battleUnitSpawnDatas.Add(new UnitSpawnData(worldEid, false, genPos, -1));
        }

        ownerSpawnE.ReplaceBattleUnitSpawnList(battleUnitSpawnDatas);
        // Unlike the Replace calls, AddTimer needs the spawner to have no Timer component yet,
        // since Entitas throws when a component is added twice.
        ownerSpawnE.AddTimer(0);

        // The same constant sets the global join cooltime and, below, each deck unit's current and
        // maximum join cooltime, so all of them start full.
        var joinCooltime = Contexts.GetConstant<float>("DECK_INITIAL_JOIN_COOLTIME");
        _battleContext.ReplaceBattleDeckUserTimerGlobalJoinCooltime(joinCooltime);

        // In-field deck units with a positive eid only get their join cooltimes reset; their HP
        // was handled through the unit entities above.
        ownerInFieldUnitsE.battleDeckInFieldUnits.WorldEids.ForEach(eid =>
        {
            if (eid > 0)
            {
                var deckUnitE = _battleContext.GetEntityWithBattleDeckUnit(eid);
                deckUnitE.ReplaceBattleDeckTimerJoinCooltime(joinCooltime);
                deckUnitE.ReplaceBattleDeckMaxJoinCooltime(joinCooltime);
            }
        });

        // Out-of-field deck units with a positive eid also get a skill cooltime from the world
        // unit stat entity and HP from their stored maximum. Their OFD passive effects are removed
        // and then activated again, in that order.
        _battleContext.LogicService.GetOutFieldUnitsEntity(
            GameEnums.TeamType.User).battleDeckOutFieldUnits.WorldEids.ForEach(eid =>
            {
                if (eid > 0)
                {
                    var deckUnitE = _battleContext.GetEntityWithBattleDeckUnit(eid);
                    deckUnitE.ReplaceBattleDeckTimerJoinCooltime(joinCooltime);
                    deckUnitE.ReplaceBattleDeckMaxJoinCooltime(joinCooltime);
                    var unitStatE = Contexts.WorldUnitHelperService.GetUnitStatEntity(eid, _partyType.ToString());
                    deckUnitE.ReplaceBattleDeckTimerSkillCooltime(unitStatE.worldUIStatCooltime.Value);

                    deckUnitE.ReplaceBattleDeckUnitHP(deckUnitE.battleDeckUnitMaxHP.Value);
                    _battleContext.LogicService.RemovePassiveEffectForTriggerOFD(eid);
                    _battleContext.LogicService.ActivatePassiveEffectsForTriggerOFD(eid);
                }
            });

        // The User entered count becomes the number of non-negative in-field eids (2 for [5, -1,
        // 8]). The Enemy count is copied from the current dictionary, which must already hold an
        // Enemy key.
        _battleManagerContext.ReplaceBtlMgrUnitEnteredCount(new Dictionary<GameEnums.TeamType, ObscuredInt>{
                {
                    GameEnums.TeamType.User,
                    ownerInFieldUnitsE.battleDeckInFieldUnits.WorldEids.Count(eid => eid >= 0)
                },
                {
                    GameEnums.TeamType.Enemy,
                    _battleManagerContext.btlMgrUnitEnteredCount.Value[GameEnums.TeamType.Enemy]
                },
            });

        // Dead counts for both sides restart at zero.
        _battleManagerContext.ReplaceBtlMgrUnitDeadCount(new Dictionary<GameEnums.TeamType, ObscuredInt>{
                { GameEnums.TeamType.User, 0 },
                { GameEnums.TeamType.Enemy, 0 },
            });
    }
}

/// <summary>
/// Clears the Continue flag once a due transition leaves Continue.
/// </summary>
public class BattleStateContinueTransitionOnExitSystem : ReactiveSystem<BattleManagerEntity>
{
    public BattleStateContinueTransitionOnExitSystem(BattleManagerContext battleManagerContext) : base(battleManagerContext)
    {
    }

    protected override Entitas.ICollector<BattleManagerEntity> GetTrigger(Entitas.IContext<BattleManagerEntity> context)
    {
        return context.CreateCollector(BattleManagerMatcher.BtlMgrStateTransition);
    }

    protected override bool Filter(BattleManagerEntity entity)
    {
        return entity.hasBtlMgrStateTransition && entity.btlMgrStateTransition.TransitFrom == GameEnums.BattleState.Continue && entity.btlMgrStateTransition.TransitDelay <= 0;
    }

    protected override void Execute(List<BattleManagerEntity> entities)
    {
        var e = entities.SingleEntity();
        e.isBtlMgrStateContinue = false;
    }
}
