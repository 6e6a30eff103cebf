/*
 * Drives the Ready step of a test battle. When a transition to Battle has no delay left, it flags
 * the single manager entity, builds a one-group wave holding one unit ID, prepares that wave, and
 * preloads its units under the test party and battle name. Preparing sets a very long time limit
 * and builds user and enemy spawn points from the battle's position config. It also stores the
 * wave, recreates the test parties, restores the party's global skill on wave 1, and resets
 * per-battle counters.
 */
using FF.Utility.Format;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using GameEnums;
using sys = System;

public class TestBattleStateReadyTransitionOnEnterSystemBase
    : BattleStateReadyTransitionOnEnterSystem
{
    /// <summary>
    /// Party ID under which the test enemy and user parties are created and looked up; it also
    /// filters global-skill effects by their party info.
    /// </summary>
    private const string PARTY_ID = "TestBattle";

    private const string BATTLE_NAME = "TestBattle";

    public TestBattleStateReadyTransitionOnEnterSystemBase(
        BattleManagerContext battleManagerContext)
        : base(battleManagerContext)
    {
    }

    protected override ICollector<BattleManagerEntity> GetTrigger(
        IContext<BattleManagerEntity> context)
    {
        return context.CreateCollector(
            BattleManagerMatcher.BtlMgrStateTransition
        );
    }

    protected override bool Filter(BattleManagerEntity entity)
    {
        return entity.hasBtlMgrStateTransition &&
            entity.btlMgrStateTransition.TransitTo == BattleState.Battle &&
            entity.btlMgrStateTransition.TransitDelay <= 0;
    }

    protected override void Execute(List<BattleManagerEntity> entities)
    {
        // 手動戰轉戰鬥中的 flag.
        entities.SingleEntity().isBtlMgrStateReady = true;

        // PrepareWave rebuilds the global skill only when the generated wave's Wave is 1.
        var waveNo = 1;
        List<string> _UnitDataIDs = new List<String> { "F01_T1" };
        var waveSpawnGen = global::FF.Res.WaveSpawn
            .CreateSingleGroupWave(waveNo, _UnitDataIDs);
        this.PrepareWave(waveSpawnGen);

        _battleContext.LogicService.PreloadAllUnits(
            waveSpawnGen, PARTY_ID, BATTLE_NAME
        );
    }

    protected override void CreateUnitSpawners(
        float userSpawnCooltime, float enemySpawnCooltime,
        float userSpawnSpeedBoost = 0.0f, float enemySpawnSpeedBoost = 0.0f)
    {
        // Both spawn points share the config's SpawnCenterY and differ only in X: the user side
        // uses SpawnLocXUser and the enemy side SpawnLocXEnemy.
        var battlePosSO = Views.Config.BattlePositionSO
            .GetStaticForBattleName((BattleName)_battleContext.battleName.Value);

        Contexts.Meta.EntityService.CreateSpawnPoint(
            _battleContext,
            TeamType.User,
            new Vector2((float)battlePosSO.SpawnLocXUser,
                        (float)battlePosSO.SpawnCenterY),
            userSpawnCooltime,
            userSpawnSpeedBoost,
            defaultSpawner: true
        );

        Contexts.Meta.EntityService.CreateSpawnPoint(
            _battleContext,
            TeamType.Enemy,
            new Vector2((float)battlePosSO.SpawnLocXEnemy,
                        (float)battlePosSO.SpawnCenterY),
            enemySpawnCooltime,
            enemySpawnSpeedBoost,
            defaultSpawner: true
        );
    }

    protected virtual void PrepareWave(global::FF.Res.WaveSpawn waveSpawnGen)
    {
        // A very large limit, so time is very unlikely to end the test battle.
        _battleManagerContext.ReplaceBtlMgrTimeLimit(9999999);

        var battlePosSO = Views.Config.BattlePositionSO
            .GetStaticForBattleName((BattleName)_battleContext.battleName.Value);
        // The user spawn cooltime is used for both sides, and both speed boosts are zero.
        var cooltime = battlePosSO.UserSpawnCooltime;
        this.CreateUnitSpawners(
            cooltime, cooltime, userSpawnSpeedBoost: 0.0f, enemySpawnSpeedBoost: 0.0f
        );

        _battleManagerContext
            .ReplaceBtlMgrWave(-1, waveSpawnGen.Wave, waveSpawnGen);

        // Destroy & recreate Party Entities.
        Contexts.WorldInstService
            .ImmediateDestroyAllEnemyPartyWithType(PARTY_ID);
        Contexts.WorldInstService
            .CreateWorldInstEnemyParty(PARTY_ID, "");
        Contexts.WorldInstService
            .GetUserParty("Default");
        {
            // 立刻殺掉再建一個, 以防外部已存在此 party.
            var party = Contexts.WorldInstService
                .GetUserParty(PARTY_ID);
            // The ?. skips Destroy when no such user party exists, so the create that follows
            // starts from no party either way.
            party?.Destroy();
        }

        Contexts.WorldInstService.CreateWorldInstUserParty(
            PARTY_ID,
            new List<String> { },
            initState: false
        );
        WorldEntity curPartyE;
        {
            // Fetched again after creation; its unit eids drive the global-skill search below.
            curPartyE = Contexts.WorldInstService.GetUserParty(PARTY_ID);
            var unitEids = curPartyE.worldPartyUnitEids.Value;
        }

        // TestBattle, 同一個 Abyss Session 中;
        // 若每一局都 Replace Global Skill, 則 Buff/CD 會被 Reset.
        if (waveSpawnGen.Wave == 1)
        {
            var globalSkillPsvEffInstEs = new List<WorldEntity>();

            // 刪除殘存的 (上一局/上個 session 留下來的 Global Skill).
            foreach (var btlGlobalSkillInstE in
                     _battleContext.GetGroup(BattleMatcher.BattleGlobalSkillInst))
            {
                // Every existing global-skill instance in this battle is only flagged destroyed
                // here; the replacement is created below.
                btlGlobalSkillInstE.isBattleDestroyed = true;
            }

            // 重新掛上 (Global Skill InstE 透過 Passive Eff Inst 來掛).
            curPartyE.worldPartyUnitEids.Value.ForEach(eid =>
            {
                // Keeps an effect only if it is a GLOBAL_SKILL effect, carries party info naming
                // the test party, and is not flagged destroyed.
                var instEs = Contexts.World
                    .GetEntitiesWithWorldPassiveEffectInstOwnerEid(eid)
                    .Where(instE => (instE.worldPassiveEffectData.Type ==
                                     PassiveEffectType.GLOBAL_SKILL) &&
                                    instE.hasWorldPassiveEffectPartyInfo &&
                                    (instE.worldPassiveEffectPartyInfo.PartyID ==
                                     PARTY_ID) &&
                                    !instE.isWorldDestroyed);
                globalSkillPsvEffInstEs.AddRange(instEs);
            });

            // Each effect's data is cast to the GLOBAL_SKILL effect type and its skill ID taken.
            // Distinct collapses repeats; for example, three units sharing skill X give one ID.
            var globalSkillIDs = globalSkillPsvEffInstEs
                .Select(instE =>
                {
                    var psvEffInstData = instE.worldPassiveEffectData
                        .Data as GameData.JsonObject.PassiveEffect_GLOBAL_SKILL;
                    return psvEffInstData.globalSkillID_s;
                })
                .Distinct()
                .ToList();

            var globalSkillCnt = globalSkillIDs.Count();
            if (globalSkillIDs.Any())
            {
                // 不應該出現兩個以上的 Global Skill. 因為每個 party 只能有一個.
                var globalSkillID = globalSkillIDs[0];
                var globalSkill = Contexts.GameData
                    .Get<GameData.JsonObject.GlobalSkill>(globalSkillID);

                var btlGlobalSkillInstE = _battleContext.CreateEntity();
                btlGlobalSkillInstE.AddBattleGlobalSkillInst(
                    globalSkill, TeamType.User
                );
                // A timer with the skill's triggerInterval is attached only when the skill is not
                // an entry-type skill.
                if (!btlGlobalSkillInstE.battleGlobalSkillInst.GlobalSkill.IsEntryTypeSkill())
                {
                    btlGlobalSkillInstE.AddBattleGlobalSkillTimer(
                        globalSkill.triggerInterval
                    );
                }
                // Marked to survive resets, so later waves in the same session keep this instance
                // instead of recreating it.
                btlGlobalSkillInstE.isDontDestroyOnReset = true;
            }
        }

        // Per-battle state starts fresh: an empty set of persevere-triggered unit eids, plus the
        // out-field HP-recover and cool-reduce intervals read from constants.
        _battleContext.ReplaceBattlePersevereTriggeredWorldUnitEids(
            new HashSet<int>()
        );
        _battleContext.ReplaceBattleDeckPassiveEffectOutFieldHPRecoverGlobalInterval(
            Contexts.GetConstant<float>("OFD_INTERVAL_HP_RECOVER")
        );
        _battleContext.ReplaceBattleDeckPassiveEffectOutFieldCoolReduceGlobalInterval(
            Contexts.GetConstant<float>("OFD_INTERVAL_COOL_REDUCE")
        );

        _battleManagerContext.ReplaceBtlMgrUnitEnteredCount(
            new Dictionary<TeamType, ObscuredInt> {
                { TeamType.User, 100 }, { TeamType.Enemy, 100 },
            }
        );

        this.InitializeUnitDeadCount();
    }
}
