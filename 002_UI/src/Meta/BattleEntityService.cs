 using System.Collections.Generic;
 using Debug = UnityEngine.Debug;
 using System.Numerics;
 using Battle;
 using CodeStage.AntiCheat.ObscuredTypes;
 using GameData.JsonObject;
 using Vector2 = System.Numerics.Vector2;
 
 namespace Meta
 {
     /// <summary>
     /// Builds battle entities for units, portals, sub-units, backgrounds, spawners and droppers;
     /// each call creates a new entity in the given context.
     /// </summary>
     public class BattleEntityService : IEntityService
     {
         public BattleEntityService()
         {
         }
 
         /// <summary>
         /// User units face LEFT and get passive effects activated after creation; wiUnitE may be
         /// null.
         /// </summary>
         public BattleEntity CreateUserUnit(BattleContext battleContext, string unitID, Vector2 pos, WorldEntity wiUnitE)
         {
             return CreateUnitWithWorldUnit(battleContext, unitID, pos, GameEnums.TeamType.User, wiUnitE);
         }
 
         /// <summary>
         /// Boss flag or a boss/elite monster type both grant static status immunity, so a non-boss
         /// elite is immune too.
         /// </summary>
         public BattleEntity CreateEnemyUnit(BattleContext battleContext, string unitID, Vector2 pos, bool isBoss, WorldEntity wiUnitE)
         {
             var eid = CreateUnitWithWorldUnit(battleContext, unitID, pos, GameEnums.TeamType.Enemy, wiUnitE);
             eid.isBattleBoss = isBoss;
             if (isBoss || eid.battleGDUnit.GDUnit.IsMonTypeBossOrElite())
             {
                 eid.isBattleUnitStatusStaticImmuneForBoss = true;
             }
 
             return eid;
         }
 
         /// <summary>
         /// The world unit is created before the battle unit so its id can be linked; the party
         /// join happens after battle creation.
         /// </summary>
         public BattleEntity CreateEnemyUnitWithoutWorldInst(BattleContext battleContext, Vector2 pos, string unitID, int level,
             bool isBoss, GameEnums.PartyType partyType)
         {
             var wiUnitE = Contexts.WorldInstService.CreateWorldInstEnemyUnit(unitID, level, partyType.ToString());
             var battleEnemyUnitEntity = CreateEnemyUnit(battleContext, unitID, pos, isBoss, wiUnitE);
             Contexts.WorldInstService.JoinEnemyParty(wiUnitE, partyType.ToString());
             return battleEnemyUnitEntity;
         }
 
         /// <summary>
         /// The parent eid is attached before CreateUnit, so it is present when stats are
         /// initialized there.
         /// </summary>
         public BattleEntity CreateTokenUnit(BattleContext battleContext, string unitID, Vector2 pos, GameEnums.TeamType team, int parentUnitEid)
         {
             var eid = battleContext.CreateEntity();
             eid.AddBattleUnitTokenParentEid(parentUnitEid);
             return CreateUnit(battleContext, eid, unitID, pos, team);
         }
 
         /// <summary>
         /// Portal HP is a fixed 100 of 100, separate from unit HP; immunities are added before
         /// CreateUnit initializes stats.
         /// </summary>
         public BattleEntity CreatePortalUnit(BattleContext battleContext, string unitID, Vector2 pos, GameEnums.TeamType team)
         {
             var eid = battleContext.CreateEntity();
             eid.isBattlePortal = true;
             eid.AddBattleUnitPortalHP(100);
             eid.AddBattleUnitPortalMaxHP(100);
             battleContext.LogicService.AddBtlUnitSubStatusImmuneToAllCC(eid);
             battleContext.LogicService.AddBtlUnitSubStatusImmuneToGoodEffects(eid);
             battleContext.LogicService.AddBtlUnitSubStatusImmuneToBadEffects(eid);
             eid.isBattleUnitScarecrowType = true;
             return CreateUnit(battleContext, eid, unitID, pos, team);
         }
         
         #region DOPE
         
         /// <summary>
         /// Mirrors CreateUnit but uses AssetType.SubUnit, skips shields, auras, active skills and
         /// passives, and never spawns its own sub-unit.
         /// </summary>
         public BattleEntity CreateSubUnit_DOPE(BattleContext battleContext, string unitID, Vector2 pos, GameEnums.TeamType team, int parentUnitEid)
         {
             var eid = battleContext.CreateEntity();
             eid.isBattleSubUnitDOPE = true;
             
             var gdUnit = Contexts.GameData.GetUnit(unitID);
             var gdAI = Contexts.GameData.Get<UnitAI>(gdUnit.aiTypeID_s);
             var gdAISkill = Contexts.GameData.Get<UnitAI>(gdUnit.aiSkillTypeID_s);
             eid.AddBattleGDUnit(gdUnit);
             eid.AddBattleUnitGDAI(gdAI, gdAISkill);
             eid.AddBattleUnitSelectedGDAI(gdAI);
             // Hit search uses searchValue_s as a hit count, truncated to int, e.g. 3.7 becomes 3.
             if (gdAI.UnitAISearchType == GameEnums.UnitAISearchType.HIT)
             {
                 eid.AddBattleUnitAIAggroChangeHitCount((int)gdAI.searchValue_s);
             }
             
             eid.AddPosition(pos);
             eid.AddBattleUnitMoveSpeedRate(1.0f);
             eid.AddBattleUnitCameraPosition(pos);
             eid.isBattleUnitSyncCameraPosition = true;
             eid.AddBattleTeam(team);
             eid.AddSpeed((ObscuredFloat)0.0f);
             eid.AddBattleFaceDir(team == GameEnums.TeamType.User ? GameEnums.DirX.LEFT : GameEnums.DirX.RIGHT);
             eid.AddVisible(true);
             eid.AddBattleAsset("UnitInBattle", AssetType.SubUnit, gdUnit.id_s, "battle");
             eid.AddBattleUnitPropertySkillDelays(gdUnit.skillDelays_s);
             eid.AddBattleUnitPropertyRadius(0.1f);
             eid.AddBattleTimerUnitAtkDelay(0.0f);
             eid.AddBattleTimerUnitSkillDelay(0.0f);
             eid.AddBattleUnitSkillSpeedRate(1.0f);
             
             eid.AddBattleParentUnitDOPEEid(parentUnitEid);
             eid.AddBattleUnitActivatedSkillIndex(0);
             
             eid.AddBattleUnitAggroEid(-1);
             // Stats must be initialized before reading battleFinalStatHP to start at full HP.
             battleContext.LogicService.InitializeBattleStats(eid);
             eid.ReplaceBattleCurHP(eid.battleFinalStatHP.Value);
             return eid;
         }
         
         #endregion DOPE
         
         /// <summary>
         /// A GDUnit mismatch with the world unit is only logged; creation continues with the
         /// battle data for unitID.
         /// </summary>
         BattleEntity CreateUnitWithWorldUnit(BattleContext battleContext, string unitID, Vector2 pos, GameEnums.TeamType team, WorldEntity wiUnitE)
         {
             var eid = battleContext.CreateEntity();
             var gdUnit = Contexts.GameData.GetUnit(unitID);
             if (wiUnitE != null)
             {
                 // The world eid must be added before CreateUnit, which reads it to copy active
                 // skill IDs.
                 eid.AddBattleUnitWorldEid(wiUnitE.id.Value);
                 if (gdUnit.id_s != wiUnitE.worldGDUnit.GDUnit.id_s)
                 {
                     Debug.LogErrorFormat("Battle Unit Entity creation error, GDUnit != WorldUnit: {0}, {1}", gdUnit.id_s, wiUnitE.worldGDUnit.GDUnit.id_s);
                 }
             }
             
             var beitemp = CreateUnit(battleContext, eid, unitID, pos, team);
             // Passives run after the unit is fully built, so stats and components exist when they
             // apply.
             battleContext.LogicService.ActivatePassiveEffects(beitemp);
             return beitemp;
         }
 
         BattleEntity CreateUnit(BattleContext battleContext, BattleEntity entity, string unitID, Vector2 pos, GameEnums.TeamType team)
         {
             entity.isBattleUnit = true;
 
             var gdUnit = Contexts.GameData.GetUnit(unitID);
             // Aggressive units always use the MOM_NEAREST_AI table entry, ignoring aiTypeID_s.
             UnitAI gdAI = (gdUnit.moveType == GameEnums.UnitMoveType.Aggresive) ?
                 Contexts.GameData.Get<UnitAI>("MOM_NEAREST_AI") : 
                 Contexts.GameData.Get<UnitAI>(gdUnit.aiTypeID_s);
             var gdAISkill = Contexts.GameData.Get<UnitAI>(gdUnit.aiSkillTypeID_s);
             entity.AddBattleGDUnit(gdUnit);
             entity.AddBattleUnitGDAI(gdAI, gdAISkill);
             entity.AddBattleUnitSelectedGDAI(gdAI);
             if (gdAI.UnitAISearchType == GameEnums.UnitAISearchType.HIT)
             {
                 entity.AddBattleUnitAIAggroChangeHitCount((int)gdAI.searchValue_s);
             }
 
             entity.AddPosition(pos);
             entity.AddBattleUnitMoveSpeedRate(1.0f);
             entity.AddBattleUnitCameraPosition(pos);
             entity.isBattleUnitSyncCameraPosition = true;
             entity.AddBattleTeam(team);
             entity.AddSpeed((ObscuredFloat)0.0f);
             entity.AddBattleFaceDir(team == GameEnums.TeamType.User ? GameEnums.DirX.LEFT : GameEnums.DirX.RIGHT);
             entity.AddVisible(true);
             entity.AddBattleAsset("UnitInBattle", AssetType.Unit, gdUnit.id_s, "battle");
             entity.AddBattleUnitPropertySkillDelays(gdUnit.skillDelays_s);
             entity.AddBattleUnitPropertyRadius(0.1f);
             entity.AddBattleTimerUnitAtkDelay(0.0f);
             entity.AddBattleTimerUnitSkillDelay(0.0f);
             entity.AddBattleUnitSkillSpeedRate(1.0f);
             entity.AddBattleUnitActivatedSkillIndex(0);
             entity.AddBattleUnitSkillSelectTypeIDs(new List<ObscuredString>(gdUnit.skillSelectTypeIDs_s));
 
             entity.AddBattleUnitShieldEIDs(new List<int>());
             entity.AddBattleUnitShieldTotalMaxHP(0);
             entity.AddBattleUnitShieldTotalCurHP(0);
 
             entity.AddBattleUnitAffectedAuraEids(new List<int>());
 
             // -1 means no aggro target.
             entity.AddBattleUnitAggroEid(-1);
             // Stat initialization must precede current HP and cooltime, which read final stats.
             battleContext.LogicService.InitializeBattleStats(entity);
 
             entity.ReplaceBattleCurHP(entity.battleFinalStatHP.Value);
 
             if (entity.hasBattleUnitWorldEid)
             {
                 var worldUnit = Contexts.World.GetEntityWithId(entity.battleUnitWorldEid.Value);
                 entity.AddBattleActiveSkillCurrentID(worldUnit.worldUnitActiveSkillCurrentID.IDs);
             }
             else
             {
                 entity.AddBattleActiveSkillCurrentID(
                     new List<string> { gdUnit.GetDefaultActiveSkill().id_s });
             }
 
             // The first active skill cooltime starts at the full final cooltime stat.
             entity.AddBattleActiveSkillCooltime((ObscuredFloat)(entity.battleFinalStatCooltime.Value));
             entity.AddBattleUnitSkillAttackForbidden(false);
             entity.AddBattleUnitSkillCooltimeBonus(0.0f);
             entity.AddBattleUnitHPRestore(1.0f);
 
             if (gdUnit.moveType == GameEnums.UnitMoveType.Aggresive)
             {
                 entity.AddBattleUnitTimerAssassinUnitFirstWarpDelay((ObscuredFloat)Contexts.GetConstant<float>("ASSASSIN_FIRST_WARP_DELAY"));
             }
             
             //Sub units
             if (gdUnit.family_s == "DOPE") 
             {
                 // DOPE units spawn their sub-unit 0.5 below, looking up unitID with "_SUBUNIT"
                 // appended and linking ids both ways.
                 var subEid = this.CreateSubUnit_DOPE(battleContext, $"{unitID}_SUBUNIT", new Vector2(pos.X, pos.Y - 0.5f), team, entity.id.Value);
                 entity.AddBattleSubUnitDOPEEid(subEid.id.Value);
             }
             
             return entity;
         }
 
         public BattleEntity CreateBackground(BattleContext battleContext, string backgroundId)
         {
             var gdProp = Contexts.Meta.GD.Get<Background>(backgroundId);
             var replacer = battleContext.CreateEntity();
             replacer.isBattleBackground = true;
             replacer.AddPosition(new Vector2(0, 0));
             replacer.AddVisible(true);
             // A null prefab path falls back to an empty string.
             replacer.AddBattleAsset(gdProp.prefabPath ?? "", AssetType.Background, "", gdProp.abPath);
             return replacer;
         }
 
         public BattleEntity CreateSpawnPoint(BattleContext battleContext, GameEnums.TeamType team, Vector2 position, float spawnCooltime, float spawnSpeedBoost, bool defaultSpawner = true)
         {
             var eid = battleContext.CreateEntity();
             eid.AddPosition(position);
             eid.AddBattleTeam(team);
             eid.AddVisible(true);
             eid.AddBattleUnitSpawner(spawnCooltime);
             // A boost is only added above 1.0; values at or below 1 leave no boost component.
             if (spawnSpeedBoost > 1.0f)
             {
                 eid.AddBattleUnitSpawnerSpeedBoost(spawnSpeedBoost);
             }
             eid.AddBattleUnitSpawnList(new List<UnitSpawnData>());
 
             eid.isBattleDefaultSpawner = defaultSpawner;
 
             return eid;
         }
         
         public BattleEntity CreateUnitDropper(BattleContext battleContext, GameEnums.TeamType team)
         {
             var eid = battleContext.CreateEntity();
             eid.AddBattleUnitDropper(new List<UnitDropData>(), new List<float>());
             eid.AddBattleTeam(team);
             return eid;
         }
     }
 }
