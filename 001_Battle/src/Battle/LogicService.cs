/*
 * Per-battle combat logic bound to one named battle's contexts: it answers targeting and
 * life-state questions over the battle's unit group, keeps shield and protector entities tied to
 * their owning units, picks spawn positions, and chooses move and aggro targets. The constructor
 * must run first, because it resolves the battle and manager contexts and the unit group by battle
 * name and caches tuning constants as fields. Shields and protectors are separate entities that
 * point back to their owner by id. Shield totals are also mirrored on the owner, while a protector
 * is found by looking up entities keyed to the owner's id. Aggro selection and aggro locking share
 * the unit's aggro eid, where -1 means no target.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using GameData.JsonObject;
using FENVOLIA.Helper;
using Views.Config;
using GameEnums;
using BattleName = GameEnums.PartyType;


namespace Battle
{
    public partial class LogicService
    {
        /// <summary>
        /// Resolved once in the constructor from the battle name; every id lookup and entity
        /// creation in this class goes through the battle context.
        /// </summary>
        BattleContext _currentBattleContext;
        BattleManagerContext _currentBattleManagerContext;

        /// <summary>
        /// Entitas groups follow entities as they gain or lose components, so each query below
        /// enumerates the units current at the time of the call.
        /// </summary>
        IGroup<BattleEntity> _units;

        /// <summary>
        /// Keys and values are enum names produced by ToString, so lookups must use the exact
        /// names, e.g. "Room" maps to "RoomBattle". No entry maps to PVPTestBattle, although
        /// _dicBattleNameInt has one for it.
        /// </summary>
        Dictionary<string, string> _dicBattlePartyID = new Dictionary<string, string>
        {
            { BattleName.MainBattle.ToString(), BattlePartyType.MainBattle.ToString() },
            { BattleName.Room.ToString(), BattlePartyType.RoomBattle.ToString() },
            { BattleName.Clash.ToString(), BattlePartyType.ClashBattle.ToString() },
            { BattleName.Eclipse.ToString(), BattlePartyType.EclipseBattle.ToString() },
            { BattleName.Arena.ToString(), BattlePartyType.ArenaBattle.ToString() },
            { BattleName.Abyss.ToString(), BattlePartyType.AbyssBattle.ToString() },
            { BattleName.Assault.ToString(), BattlePartyType.AssaultBattle.ToString() },
            { BattleName.Nightmare.ToString(), BattlePartyType.NightmareBattle.ToString() },
            { BattleName.Idle.ToString(), BattlePartyType.IdleBattle.ToString() },
            { BattleName.IncidentDps.ToString(), BattlePartyType.IncidentGoldBattle.ToString() },
            { BattleName.IncidentSlime.ToString(), BattlePartyType.IncidentCrystalBattle.ToString() },
            { BattleName.IncidentDef.ToString(), BattlePartyType.IncidentEssenceBattle.ToString() },
            { BattleName.TestBattle.ToString(), BattlePartyType.TestBattle.ToString() },
        };

        /// <summary>
        /// The numbers follow this table and not the order of _dicBattlePartyID; for example
        /// AssaultBattle is 12, not 7.
        /// </summary>
        Dictionary<string, int> _dicBattleNameInt = new Dictionary<string, int>
        {
            { BattlePartyType.MainBattle.ToString(), 1 },
            { BattlePartyType.RoomBattle.ToString(), 2 },
            { BattlePartyType.ClashBattle.ToString(), 3 },
            { BattlePartyType.EclipseBattle.ToString(), 4 },
            { BattlePartyType.ArenaBattle.ToString(), 5 },
            { BattlePartyType.AbyssBattle.ToString(), 6 },
            { BattlePartyType.IdleBattle.ToString(), 7 },
            { BattlePartyType.IncidentGoldBattle.ToString(), 8 },
            { BattlePartyType.IncidentCrystalBattle.ToString(), 9 },
            { BattlePartyType.IncidentEssenceBattle.ToString(), 10 },
            { BattlePartyType.TestBattle.ToString(), 11 },
            { BattlePartyType.AssaultBattle.ToString(), 12 },
            { BattlePartyType.NightmareBattle.ToString(), 13 },
            { BattlePartyType.PVPTestBattle.ToString(), 14 },
        };

        /// <summary>
        /// Pairs each listed CCType with the ImmuneType of the same name; any CCType not listed has
        /// no key here.
        /// </summary>
        Dictionary<CCType, ImmuneType> _dicCCTypeToImmuneType = new Dictionary<CCType, ImmuneType>
        {
            { CCType.Vegeta_Stun, ImmuneType.Vegeta_Stun },
            { CCType.Vegeta_Port, ImmuneType.Vegeta_Port },
            { CCType.Vegeta_Root, ImmuneType.Vegeta_Root },
            { CCType.Vegeta_Silence, ImmuneType.Vegeta_Silence },
            { CCType.Vegeta_Wind, ImmuneType.Vegeta_Wind },
            { CCType.Vegeta_Taunt, ImmuneType.Vegeta_Taunt },
            { CCType.Vegeta_Charm, ImmuneType.Vegeta_Charm },
            { CCType.Vegeta_Puppet, ImmuneType.Vegeta_Puppet },
            { CCType.Vegeta_Poison, ImmuneType.Vegeta_Poison },
            { CCType.Vegeta_Burn, ImmuneType.Vegeta_Burn },
            { CCType.Vegeta_Chill, ImmuneType.Vegeta_Chill },
            { CCType.Vegeta_Flash, ImmuneType.Vegeta_Flash },
            { CCType.Vegeta_Shrink, ImmuneType.Vegeta_Shrink },
            { CCType.Vegeta_Enlargen, ImmuneType.Vegeta_Enlargen },
            { CCType.Vegeta_Shackle, ImmuneType.Vegeta_Shackle },
            { CCType.Vegeta_Sleep, ImmuneType.Vegeta_Sleep }
        };

        /// <summary>
        /// Only these three active skill effect types have an immunity counterpart in this map.
        /// </summary>
        private Dictionary<ActiveSkillEffectType, ImmuneType> _dicAETypeToImmuneType = new Dictionary<ActiveSkillEffectType, ImmuneType>
        {
            { ActiveSkillEffectType.Destroy, ImmuneType.Destroy },
            { ActiveSkillEffectType.Kill, ImmuneType.Kill },
            { ActiveSkillEffectType.Fatal, ImmuneType.Fatal }
        };

        /// <summary>
        /// Fixed in code, unlike the CONST_ fields below, which are read from the constant table.
        /// </summary>
        const float NKAHO_PLANT_SUMMON_BOX_VALUE = 0.25f;
        const float NKAHO_PLANT_BODY_RADIUS = 0.35f;

        /// <summary>
        /// Each CONST_ field is filled once in the constructor from the constant whose key is the
        /// field name without "CONST_", and stays fixed for the life of this service.
        /// </summary>
        ObscuredFloat CONST_MSPD_BTL_MAX_INC_PCT;
        ObscuredFloat CONST_MSPD_BTL_MAX_DEC_PCT;
        ObscuredFloat CONST_CC_SHRINK_ATK_RATE;
        ObscuredFloat CONST_CC_SHRINK_DEF_RATE;
        ObscuredFloat CONST_CC_SHRINK_HP_RATE;
        ObscuredFloat CONST_CC_ENLARGE_ATK_RATE;
        ObscuredFloat CONST_CC_ENLARGE_DEF_RATE;
        ObscuredFloat CONST_CC_ENLARGE_HP_RATE;
        ObscuredFloat CONST_HP_RESTORE_MAX_CAP;
        ObscuredFloat CONST_HEAL_INC_MIN_CAP;
        ObscuredFloat CONST_CRIR_MAX_CAP;
        ObscuredFloat CONST_CRIR_MIN_CAP;
        ObscuredFloat CONST_CRID_MAX_CAP;
        ObscuredFloat CONST_CRID_MIN_CAP;
        ObscuredFloat CONST_ADLY_BTL_MAX_INC_PCT;
        ObscuredFloat CONST_ADLY_BTL_MAX_DEC_PCT;
        ObscuredFloat CONST_AD_PENE_MAX_CAP;
        ObscuredFloat CONST_AP_PENE_MAX_CAP;

        /// <summary>
        /// Looks up both contexts and the unit group by the same battle name, so a service instance
        /// only ever sees one battle.
        /// </summary>
        public LogicService(string battleName)
        {
            _currentBattleContext = Contexts.Battle(battleName);
            _currentBattleManagerContext = Contexts.BattleManager(battleName);

            _units = _currentBattleContext.GetGroup(BattleMatcher.BattleUnit);

            CONST_MSPD_BTL_MAX_INC_PCT = Contexts.GetConstant<float>("MSPD_BTL_MAX_INC_PCT");
            CONST_MSPD_BTL_MAX_DEC_PCT = Contexts.GetConstant<float>("MSPD_BTL_MAX_DEC_PCT");
            CONST_CC_SHRINK_ATK_RATE = Contexts.GetConstant<float>("CC_SHRINK_ATK_RATE");
            CONST_CC_SHRINK_DEF_RATE = Contexts.GetConstant<float>("CC_SHRINK_DEF_RATE");
            CONST_CC_SHRINK_HP_RATE = Contexts.GetConstant<float>("CC_SHRINK_HP_RATE");
            CONST_CC_ENLARGE_ATK_RATE = Contexts.GetConstant<float>("CC_ENLARGE_ATK_RATE");
            CONST_CC_ENLARGE_DEF_RATE = Contexts.GetConstant<float>("CC_ENLARGE_DEF_RATE");
            CONST_CC_ENLARGE_HP_RATE = Contexts.GetConstant<float>("CC_ENLARGE_HP_RATE");
            CONST_HP_RESTORE_MAX_CAP = Contexts.GetConstant<float>("HP_RESTORE_MAX_CAP");
            CONST_HEAL_INC_MIN_CAP = Contexts.GetConstant<float>("HEAL_INC_MIN_CAP");
            CONST_CRIR_MAX_CAP = Contexts.GetConstant<float>("CRIR_MAX_CAP");
            CONST_CRIR_MIN_CAP = Contexts.GetConstant<float>("CRIR_MIN_CAP");
            CONST_CRID_MAX_CAP = Contexts.GetConstant<float>("CRID_MAX_CAP");
            CONST_CRID_MIN_CAP = Contexts.GetConstant<float>("CRID_MIN_CAP");
            CONST_ADLY_BTL_MAX_INC_PCT = Contexts.GetConstant<float>("ADLY_BTL_MAX_INC_PCT");
            CONST_ADLY_BTL_MAX_DEC_PCT = Contexts.GetConstant<float>("ADLY_BTL_MAX_DEC_PCT");
            CONST_AD_PENE_MAX_CAP = Contexts.GetConstant<float>("AD_PENE_MAX_CAP");
            CONST_AP_PENE_MAX_CAP = Contexts.GetConstant<float>("AP_PENE_MAX_CAP");
        }

        /// <summary>
        /// Returns a list built at call time, so later changes to units do not alter it. A unit
        /// must be alive, in combat state and not flagged nontargetable to opponents to be
        /// included.
        /// </summary>
        public List<BattleEntity> GetTargetCandidateUnitsForOppTeam(TeamType team)
        {
            TeamType oppTeam = GetOppositeTeam(team);

            List<BattleEntity> outcome = _units.AsEnumerable().Where(unitE =>
                unitE.battleTeam.Value == oppTeam &&
                IsBtlUnitTargetableByOppTeam(unitE)
            ).ToList();

            return outcome;
        }
        
        /// <summary>
        /// Requires both being alive in combat and not being nontargetable to the opposing side; a
        /// dead unit fails regardless of flags.
        /// </summary>
        public bool IsBtlUnitTargetableByOppTeam(BattleEntity unitE)
        {
            return IsBtlUnitInCombat(unitE) && !IsBtlUnitNontargetableToOpponent(unitE);
        }

        /// <summary>
        /// Because the dead check runs first, a null entity counts as dead and the combat flag is
        /// never read from it.
        /// </summary>
        public bool IsBtlUnitInCombat(BattleEntity unitE)
        {
            bool isDead = IsBtlObjDead(unitE);
            return !isDead && unitE.isBattleUnitStateCombat;
        }

        /// <summary>
        /// A missing attacker or target yields false rather than an exception.
        /// </summary>
        public bool IsAttackerAndTargetInCombat(BattleEntity attackerE, BattleEntity targetE)
        {
            if (attackerE == null || targetE == null)
                return false;

            return IsBtlUnitInCombat(attackerE) && IsBtlUnitInCombat(targetE);
        }

        /// <summary>
        /// Lazy query, unlike GetTargetCandidateUnitsForOppTeam: it is re-evaluated each time it is
        /// enumerated. It excludes portals but does not check nontargetable flags.
        /// </summary>
        public IEnumerable<BattleEntity> GetTargetableUnitsOfTeam(TeamType team)
        {
            IEnumerable<BattleEntity> units = _units.AsEnumerable().Where(unitE => IsTargetableUnit(unitE) && unitE.battleTeam.Value == team);
            return units;
        }

        public bool IsTargetableUnit(BattleEntity unitE)
        {
            return IsBtlUnitInCombat(unitE) && !unitE.isBattlePortal;
        }

        /// <summary>
        /// A unit counts as a token exactly when it carries a parent eid component.
        /// </summary>
        public bool IsTokenUnit(BattleEntity e)
        {
            return e.hasBattleUnitTokenParentEid;
        }

        /// <summary>
        /// Null and entities lacking a current HP component both count as dead, so HP can be read
        /// safely by callers that first pass this check.
        /// </summary>
        public bool IsBtlObjDead(BattleEntity e)
        {
            if (e == null)
                return true;

            if (!e.hasBattleCurHP)
                return true;

            return e.battleCurHP.Value <= 0;
        }

        /// <summary>
        /// Speed is replaced only when missing or nonzero; in Entitas a Replace fires change
        /// events, so skipping an already zero speed avoids a needless update.
        /// </summary>
        public void StopUnit(BattleEntity unitE)
        {
            if (!unitE.hasSpeed || (float)unitE.speed.Value != 0)
            {
                unitE.ReplaceSpeed(0);
            }
            
            if (unitE.hasAcceleration)
            {
                unitE.RemoveAcceleration();
            }
            
            // A unit that has AirborneAccel keeps its YAxisSpeed; only units without it get their
            // vertical speed zeroed.
            if (!unitE.hasAirborneAccel)
            {
                unitE.ReplaceYAxisSpeed(0);
            }
        }

        /// <summary>
        /// X comes from the spawner. Y is SpawnCenterY plus UnitSpawnYCorrection plus a random
        /// offset between -DistYEnemy and DistYEnemy. Example: center 2, correction 0.5, DistYEnemy
        /// 1 gives Y between 1.5 and 3.5.
        /// </summary>
        public System.Numerics.Vector2 GetGenPos(string battleName, BattleEntity spawnerE)
        {
            float distY = BattlePositionSO.GetStaticForBattleName(battleName).DistYEnemy;
            float centerSpawnY = BattlePositionSO.GetStaticForBattleName(battleName).SpawnCenterY + BattlePositionSO.GetStaticForBattleName(battleName).UnitSpawnYCorrection;
            float addSpawnY = Utils.RandFloatIn(-distY, distY);

            return new System.Numerics.Vector2(spawnerE.position.Value.X, centerSpawnY + addSpawnY);
        }

        /// <summary>
        /// idx must be a valid index into EnemyGroupPositionSO's SpawnPos. The random Y offset
        /// comes from RandomService keyed by the current battle context's name, not the battleName
        /// argument, and the group slot offset is added to the result.
        /// </summary>
        public System.Numerics.Vector2 GetGenPosForGroupEnemy(string battleName, BattleEntity spawnerE, int idx)
        {
            var yRandomRadius = BattlePositionSO.GetStaticForBattleName(battleName).UnitGroupSpawnYRandomRadius;
            // Example: center 2, correction 0.5, radius 1, and slot offset (1, -0.5) gives
            // (spawnerX + 1, Y between 1 and 3).
            float centerSpawnY = BattlePositionSO.GetStaticForBattleName(battleName).SpawnCenterY + BattlePositionSO.GetStaticForBattleName(battleName).UnitSpawnYCorrection + Contexts.Meta.RandomService.Float(_currentBattleContext.battleName.Value, -yRandomRadius, 
                BattlePositionSO.GetStaticForBattleName(battleName).UnitGroupSpawnYRandomRadius);
            return new System.Numerics.Vector2(spawnerE.position.Value.X, centerSpawnY) + EnemyGroupPositionSO.GetStatic().SpawnPos[idx].ToSystemVector();
        }

        /// <summary>
        /// Tests the owner's summed shield max HP, which grows in GenerateShield and shrinks in
        /// RemoveShield, so a shield that has been drained but not removed still counts.
        /// </summary>
        public bool HasShield(BattleEntity unitE)
        {
            return unitE.battleUnitShieldTotalMaxHP.Value > 0;
        }

        /// <summary>
        /// Returns null when the owner is immune to good effects, so callers must handle a null
        /// shield.
        /// </summary>
        public BattleEntity GenerateShield(BattleEntity ownerE, long hp, float duration, string effPrefab)
        {
            if (IsBtlUnitImmuneToGoodEffects(ownerE))
            {
                return null;
            }

            BattleEntity shieldE = _currentBattleContext.CreateEntity();
            // The shield starts with current HP equal to its max HP and a timer equal to its
            // duration.
            shieldE.AddBattleShieldInst(ownerE.id.Value, hp, duration, effPrefab);
            shieldE.AddBattleOwnerUnitEID(ownerE.id.Value);
            shieldE.AddTimer(duration);
            shieldE.AddBattleCurHP(hp);

            // The owner's id list is changed in place and then passed to Replace so Entitas sees
            // the component as changed.
            List<int> shieldEIDs = ownerE.battleUnitShieldEIDs.List;
            shieldEIDs.Add(shieldE.id.Value);
            ownerE.ReplaceBattleUnitShieldEIDs(shieldEIDs);
            // Owner totals grow by the shield's HP; e.g. an owner at 100/100 gaining a 50 HP
            // shield becomes 150/150.
            ownerE.ReplaceBattleUnitShieldTotalMaxHP(ownerE.battleUnitShieldTotalMaxHP.Value + hp);
            ownerE.ReplaceBattleUnitShieldTotalCurHP(ownerE.battleUnitShieldTotalCurHP.Value + hp);

            return shieldE;
        }

        /// <summary>
        /// The destroyed flag makes repeat calls do nothing, so the owner's totals are never
        /// reduced twice for one shield.
        /// </summary>
        public void RemoveShield(BattleEntity shieldE)
        {
            if (shieldE.isBattleDestroyed)
            {
                return;
            }

            BattleEntity ownerE = _currentBattleContext.GetEntityWithId(shieldE.battleShieldInst.OwnerEID);

            if (ownerE != null)
            {
                // Current total drops by the shield's remaining HP and max total by its full max.
                // Example: shield max 50 with 20 left on an owner at 120/150 leaves the owner at
                // 100/100.
                long updatedCurHP = ownerE.battleUnitShieldTotalCurHP.Value - shieldE.battleCurHP.Value;
                ownerE.ReplaceBattleUnitShieldTotalCurHP(updatedCurHP);
                ownerE.ReplaceBattleUnitShieldTotalMaxHP(ownerE.battleUnitShieldTotalMaxHP.Value - shieldE.battleShieldInst.MaxHP);

                List<int> shieldEIDs = ownerE.battleUnitShieldEIDs.List;
                shieldEIDs.Remove(shieldE.id.Value);
                ownerE.ReplaceBattleUnitShieldEIDs(shieldEIDs);
            }

            // If the owner no longer exists, only the flag is set and no totals are touched.
            shieldE.isBattleDestroyed = true;
        }

        /// <summary>
        /// Shields absorb damage in the order their ids were added. Each takes up to its current
        /// HP, and the loop stops at the first shield left with HP. The return value is the damage
        /// that got through. Drained shields stay in the list at 0 HP and are not removed here.
        /// </summary>
        public long DamageShield(BattleEntity ownerE, long dmg)
        {
            IEnumerable<BattleEntity> shieldEs = ownerE.battleUnitShieldEIDs.List.Select(shieldEID => _currentBattleContext.GetEntityWithId(shieldEID));

            foreach (BattleEntity shieldE in shieldEs)
            {
                ObscuredLong curShieldHP = shieldE.battleCurHP.Value;
                // Example: shields with 30 and 50 HP and 60 damage: the first goes to 0, 30
                // remains, the second drops to 20 and the loop stops, returning 0. With 100 damage
                // both reach 0 and 20 is returned.
                long appliedDmg = Math.Min(curShieldHP, dmg);
                shieldE.ReplaceBattleCurHP(curShieldHP - appliedDmg);
                ownerE.ReplaceBattleUnitShieldTotalCurHP(ownerE.battleUnitShieldTotalCurHP.Value - appliedDmg);

                dmg -= appliedDmg;

                // A shield already at 0 applies nothing and the loop moves on, so earlier drained
                // shields do not block later ones.
                if (shieldE.battleCurHP.Value > 0)
                {
                    break;
                }
            }

            return dmg;
        }

        public BattleEntity GenerateProtector(BattleEntity ownerE, int maxProtectCount, float duration)
        {
            if (IsBtlUnitImmuneToGoodEffects(ownerE))
            {
                return null;
            }

            // An owner has at most one live protector entity. A second grant reuses and refreshes it
            // with the new count and duration instead of stacking.
            HashSet<BattleEntity> existingProtectorEnts = _currentBattleContext.GetEntitiesWithBattleProtectorInst(ownerE.id.Value);
            // A new entity is created only when no live protector exists; the Replace calls below
            // work both for the fresh entity and for the reused one.
            BattleEntity protectorE = existingProtectorEnts.FirstOrDefault(instE => !instE.isBattleDestroyed) ?? _currentBattleContext.CreateEntity();
            protectorE.ReplaceBattleProtectorInst(ownerE.id.Value, maxProtectCount, duration);
            protectorE.ReplaceBattleOwnerUnitEID(ownerE.id.Value);
            protectorE.ReplaceTimer(duration);
            protectorE.ReplaceBattleCurProtectorCount(maxProtectCount);
            // Also sets an event component on the owner carrying the duration.
            ownerE.ReplaceBattleEventUnitProtectorGen(duration);
            return protectorE;
        }

        /// <summary>
        /// Skips destroyed entities, so a protector flagged by RemoveProtector is no longer found
        /// even if it still exists.
        /// </summary>
        BattleEntity GetProtector(BattleEntity ownerE)
        {
            return _currentBattleContext.GetEntitiesWithBattleProtectorInst(ownerE.id.Value).FirstOrDefault(instE => !instE.isBattleDestroyed);
        }

        /// <summary>
        /// Each call uses up one charge and returns true when a protector took the hit, false when
        /// the owner has none. Example: with 2 charges, the first hit leaves 1 and the second
        /// leaves 0 and removes the protector; both return true.
        /// </summary>
        public bool DamageProtector(GameData.JsonObject.Unit gdAttackerUnit, BattleEntity ownerE)
        {
            BattleEntity protectorE = GetProtector(ownerE);

            if (protectorE == null)
            {
                return false;
            }

            int curProtectorCount = protectorE.battleCurProtectorCount.Value - 1;
            protectorE.ReplaceBattleCurProtectorCount(curProtectorCount);

            if (curProtectorCount == 0)
            {
                RemoveProtector(ownerE);
            }

            if (Build.IsTestBuild && _currentBattleManagerContext.isBtlMgrDebugSuppressDamageLog == false)
            {
                BattleEntity e = _currentBattleContext.CreateEntity();
                e.AddBattleLoggerData(1);
                e.isDontDestroyOnReset = true;
                // The logged team is the opposite of the owner's team, with anything other than
                // User recorded as User. The log entity is marked so that a reset does not destroy
                // it.
                e.AddBattleLoggerProtect(gdAttackerUnit, ownerE.battleGDUnit.GDUnit, (ownerE.battleTeam.Value == TeamType.User ? TeamType.Enemy : TeamType.User), DateTime.Now);
            }
            return true;
        }

        /// <summary>
        /// Null owners and owners without a live protector are ignored.
        /// </summary>
        public void RemoveProtector(BattleEntity ownerE)
        {
            if (ownerE == null)
            {
                return;
            }

            BattleEntity protectorE = GetProtector(ownerE);

            if (protectorE == null)
            {
                return;
            }

            protectorE.isBattleDestroyed = true;

            // Entitas flag setters act only when the value changes, so clearing the flag first
            // makes setting it to true register as a change even if it was already true.
            ownerE.isBattleEventUnitProtectorRemove = false;
            ownerE.isBattleEventUnitProtectorRemove = true;
        }

        /// <summary>
        /// -1 stands for no move target; the component is replaced only on a change, which avoids
        /// firing change events every call.
        /// </summary>
        public void SelectMoveTargetUnit(BattleEntity unitE)
        {
            BattleEntity moveTargetE = GetMoveTargetableUnit(unitE);
            int targetEID = moveTargetE == null ? -1 : moveTargetE.id.Value;
            if (targetEID != unitE.battleUnitMoveTargetEid.Value)
            {
                unitE.ReplaceBattleUnitMoveTargetEid(targetEID);
            }
        }

        /// <summary>
        /// A charmed or puppeted unit moves toward its nearest ally; any other unit moves toward
        /// its nearest aggroable opponent.
        /// </summary>
        BattleEntity GetMoveTargetableUnit(BattleEntity unitE)
        {
            if (IsBtlUnitCCCharm(unitE) || IsBtlUnitCCPuppet(unitE))
            {
                return GetAggroableUnitWhenCharmOrPuppet(unitE);
            }
            else
            {
                return GetAggroableUnitNearestType(unitE);
            }
        }

        /// <summary>
        /// Checks run in order: a locked unit keeps its target; a current target still alive, in
        /// combat and aggroable is kept; then charm or puppet, then taunt, then a normal-AI unit's
        /// saved previous target, and otherwise the AI's first and second target types over
        /// aggroable opponents.
        /// </summary>
        public void SelectAggroUnit(BattleEntity unitE)
        {
            if (unitE.isBattleUnitAggroLocked)
            {
                return;
            }

            if (unitE.hasBattleUnitAggroEid && unitE.battleUnitAggroEid.Value > -1)
            {
                BattleEntity curAggroE = _currentBattleContext.GetEntityWithId(unitE.battleUnitAggroEid.Value);
                if (IsBtlUnitInCombat(curAggroE) && IsAggroableByUnit(unitE, curAggroE))
                {
                    return;
                }
            }

            bool isNormalAI = unitE.battleUnitSelectedGDAI.Value == unitE.battleUnitGDAI.NormalAI;
            BattleEntity aggroE = null;

            if (IsBtlUnitCCCharm(unitE) || IsBtlUnitCCPuppet(unitE))
            {
                aggroE = GetAggroableUnitWhenCharmOrPuppet(unitE);
            }
            else if (IsBtlUnitCCTaunt(unitE))
            {
                aggroE = GetAggroableUnitWhenTaunt(unitE);
            }
            else if (isNormalAI && unitE.hasBattleUnitPrevNormalAggroEid)
            {
                // If the saved target is no longer valid, aggroE stays null, so this call sets -1;
                // because the saved id is removed below, the next call reaches the target-type
                // branch.
                BattleEntity prevNormalAggroE = _currentBattleContext.GetEntityWithId(unitE.battleUnitPrevNormalAggroEid.Value);
                bool valid = IsBtlUnitInCombat(prevNormalAggroE) && IsAggroableByUnit(unitE, prevNormalAggroE);

                if (valid)
                {
                    aggroE = prevNormalAggroE;
                }
            }
            else
            {
                IEnumerable<BattleEntity> units = _units.AsEnumerable().Where(e => e.battleTeam.Value != unitE.battleTeam.Value && IsAggroableByUnit(unitE, e));
                aggroE = GetTargetByAITargetType(unitE.battleUnitSelectedGDAI.Value.UnitAIFirstTargetType, unitE.battleUnitSelectedGDAI.Value.UnitAISecondTargetType, units.ToList(), unitE);
            }

            int targetEID = aggroE == null ? -1 : aggroE.id.Value;
            if (targetEID != unitE.battleUnitAggroEid.Value)
            {
                unitE.ReplaceBattleUnitAggroEid(targetEID);
            }

            // For a normal-AI unit the saved previous target is consumed by this call, whichever
            // branch ran.
            if (unitE.hasBattleUnitPrevNormalAggroEid && isNormalAI)
            {
                unitE.RemoveBattleUnitPrevNormalAggroEid();
            }
        }

        /// <summary>
        /// Nearest aggroable unit on any other team; the same filter is shared by the helpers that
        /// follow.
        /// </summary>
        BattleEntity GetAggroableUnitNearestType(BattleEntity unitE)
        {
            return GetNearestUnit(unitE, _units.AsEnumerable().Where(e => e.battleTeam.Value != unitE.battleTeam.Value && IsAggroableByUnit(unitE, e)));
        }

        BattleEntity GetAggroableUnitFarthestType(BattleEntity unitE)
        {
            return GetFarthestUnit(unitE, _units.AsEnumerable().Where(e => e.battleTeam.Value != unitE.battleTeam.Value && IsAggroableByUnit(unitE, e)));
        }

        /// <summary>
        /// Prefers the nearest opponent with the requested specialty, falling back to the nearest
        /// aggroable opponent of any specialty when none match.
        /// </summary>
        BattleEntity GetAggroableUnitBySpecialty(BattleEntity unitE, Specialty specialty)
        {
            IEnumerable<BattleEntity> aggroableUnitEs = _units.AsEnumerable().Where(e => e.battleTeam.Value != unitE.battleTeam.Value && IsAggroableByUnit(unitE, e));
            IEnumerable<BattleEntity> aggroableUnitEsBySpecialty = aggroableUnitEs.Where(e => e.battleGDUnit.GDUnit.Specialty == specialty);
            return aggroableUnitEsBySpecialty.Any() ? GetNearestUnit(unitE, aggroableUnitEsBySpecialty) : GetNearestUnit(unitE, aggroableUnitEs);
        }

        /// <summary>
        /// Returns null when no opponent is aggroable. Ordering is by current HP; when several
        /// units tie, the first one enumerated wins because OrderBy keeps input order.
        /// </summary>
        BattleEntity GetAggroableUnitByHP(BattleEntity unitE, bool highest)
        {
            IEnumerable<BattleEntity> aggroableUnitEs = _units.AsEnumerable().Where(e => e.battleTeam.Value != unitE.battleTeam.Value && IsAggroableByUnit(unitE, e));
            BattleEntity aggroableUnitE = null;

            if (aggroableUnitEs.Any())
            {
                if (highest)
                {
                    aggroableUnitE = aggroableUnitEs.OrderByDescending(e => e.battleCurHP.Value).FirstOrDefault();
                }
                else
                {
                    aggroableUnitE = aggroableUnitEs.OrderBy(e => e.battleCurHP.Value).FirstOrDefault();
                }
            }

            return aggroableUnitE;
        }

        /// <summary>
        /// Candidates are the unit's own teammates other than itself; only the combat-state flag
        /// and ally nontargetability are checked, not HP.
        /// </summary>
        BattleEntity GetAggroableUnitWhenCharmOrPuppet(BattleEntity unitE)
        {
            IEnumerable<BattleEntity> aggroableUnitEs;
            aggroableUnitEs = _units.AsEnumerable().Where(e => e.battleTeam.Value == unitE.battleTeam.Value &&
                        e.id.Value != unitE.id.Value &&
                        e.isBattleUnitStateCombat &&
                        !IsBtlUnitNontargetableToAlly(e));
            return GetNearestUnit(unitE, aggroableUnitEs);
        }

        /// <summary>
        /// The taunt's caster stays the target while alive and in combat; after that the unit falls
        /// back to its nearest aggroable opponent.
        /// </summary>
        BattleEntity GetAggroableUnitWhenTaunt(BattleEntity unitE)
        {
            BattleEntity casterE = _currentBattleContext.GetEntityWithId(unitE.battleUnitStatusTaunt.CastUnitEid);
            return IsBtlUnitInCombat(casterE) ? casterE : GetAggroableUnitNearestType(unitE);
        }

        /// <summary>
        /// Which nontargetable check applies depends on whether the pair are on the same team, so
        /// one test serves both normal targeting and charm-driven ally targeting. HP is not checked
        /// here.
        /// </summary>
        bool IsAggroableByUnit(BattleEntity sourceUnitE, BattleEntity aggroableUnitE)
        {
            if (!aggroableUnitE.isBattleUnitStateCombat)
                return false;
            bool isNontargetable = sourceUnitE.battleTeam.Value != aggroableUnitE.battleTeam.Value ? IsBtlUnitNontargetableToOpponent(aggroableUnitE) : IsBtlUnitNontargetableToAlly(aggroableUnitE);
            return !isNontargetable;
        }

        /// <summary>
        /// Locked units are tested for release and unlocked units for locking, so a single call can
        /// only move the lock state one way.
        /// </summary>
        public void UpdateAggroLock(BattleEntity unitE)
        {
            if (unitE.isBattleUnitAggroLocked)
            {
                ProcessLockedUnit(unitE);
            }
            else
            {
                ProcessUnlockedUnit(unitE);
            }
        }

        /// <summary>
        /// Clears the lock and the target. For a unit on its normal AI, TIME search drops its
        /// change timer and AttackCount search refills its hit count; searchValue_s is cast to int,
        /// so 3.7 becomes 3. Other AI types are left untouched.
        /// </summary>
        public void UnlockAggro(BattleEntity unitE)
        {
            unitE.isBattleUnitAggroLocked = false;
            unitE.ReplaceBattleUnitAggroEid(-1);

            if (unitE.battleUnitSelectedGDAI.Value == unitE.battleUnitGDAI.NormalAI)
            {
                if (unitE.battleUnitSelectedGDAI.Value.UnitAISearchType == UnitAISearchType.TIME)
                {
                    if (unitE.hasBattleUnitAIAggroChangeTime)
                    {
                        unitE.RemoveBattleUnitAIAggroChangeTime();
                    }
                }
                else if (unitE.battleUnitSelectedGDAI.Value.UnitAISearchType == UnitAISearchType.AttackCount)
                {
                    unitE.ReplaceBattleUnitAIAggroChangeHitCount((int)unitE.battleUnitSelectedGDAI.Value.searchValue_s);
                }
            }
        }
        
        /// <summary>
        /// The target is resolved from the stored eid and passed to IsAggroUnlockable even when no
        /// entity matches it.
        /// </summary>
        void ProcessLockedUnit(BattleEntity unitE)
        {
            int aggroEID = unitE.battleUnitAggroEid.Value;
            BattleEntity aggroE = _currentBattleContext.GetEntityWithId(aggroEID);
            if (IsAggroUnlockable(unitE, aggroE))
            {
                UnlockAggro(unitE);
            }
        }

        /// <summary>
        /// A unit with no target (-1) cannot become locked.
        /// </summary>
        void ProcessUnlockedUnit(BattleEntity unitE)
        {
            int curAggroEID = unitE.battleUnitAggroEid.Value;
            if (curAggroEID == -1)
            {
                return;
            }

            BattleEntity curAggroE = _currentBattleContext.GetEntityWithId(curAggroEID);
            if (IsAggroLockable(unitE, curAggroE))
            {
                unitE.isBattleUnitAggroLocked = true;
            }
        }
    }
}
