/*
 * Part of LogicService that keeps battle-unit states as separate child entities and turns
 * world-side passive effects into battle entities. Each timed status lives on its own new entity
 * that carries the status and an owner-eid component pointing at the unit. The Is… queries look
 * that owner eid up and count a status only while its Duration is above zero. Removal never
 * deletes anything directly: it sets isBattleDestroyed and leaves the deletion to whatever
 * processes that flag. The file also picks targets for the CLING skill and places NKAHO plant
 * summons, clamping their X between the two default spawners.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using GameData;
using GameData.JsonObject;
using GameEnums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;

namespace Battle
{
    public partial class LogicService {

        /// <summary> AE Type to Immune Type </summary>
        ImmuneType GetImmuneTypeByAEType(ActiveSkillEffectType aeType) {
            // Types with no entry in the map come back as NULL_VAL rather than throwing, so
            // callers can pass any AE type.
            if (_dicAETypeToImmuneType.ContainsKey(aeType)) {
                return _dicAETypeToImmuneType[aeType];
            } else {
                return ImmuneType.NULL_VAL;
            }
        }

        /// <summary>
        /// Groups the immune types that this code counts as CC, with CC_ALL among them; every other
        /// value, NULL_VAL included, returns false.
        /// </summary>
        bool IsCCImmuneType(ImmuneType immuneType) {
            switch (immuneType) {
                case ImmuneType.CC_ALL:
                case ImmuneType.STUN:
                case ImmuneType.SLEEP:
                case ImmuneType.FREEZE:
                case ImmuneType.STONE:
                case ImmuneType.BIND:
                case ImmuneType.DIVERT:
                case ImmuneType.CHAOS:
                case ImmuneType.STAY:
                case ImmuneType.HME_TRIGGER:
                case ImmuneType.EXPLODE:
                case ImmuneType.CHANGE_SIZE:
                case ImmuneType.HME_FALL:
                case ImmuneType.PUSH:
                case ImmuneType.SILENCE:
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Only the three DOT kinds count; CC kinds and NULL_VAL return false.
        /// </summary>
        bool IsDotImmuneType(ImmuneType immuneType) {
            switch (immuneType) {
                case ImmuneType.DOT_BURN:
                case ImmuneType.DOT_POISON:
                case ImmuneType.DOT_BLEED:
                    return true;
            }
            return false;
        }

        #region Battle Unit - Super Armor

        /// <summary>
        /// 對戰中單位狀態 - 霸體
        /// </summary>
        public void AddBtlUnitStatusSuperArmor(BattleEntity unitE, float duration) {
            // Status
            unitE.ReplaceBattleUnitStatusSuperArmor((ObscuredFloat)duration);
            // Sub-status list
            List<int> subStatusEidList = new List<int>();
            // The two sub-statuses are separate owned entities; their ids are kept on the unit so
            // RemoveBtlUnitStatusSuperArmor destroys exactly these two and not same-kind statuses
            // added by other sources.
            subStatusEidList.Add(AddBtlUnitSubStatusNontargetableToOpponent(unitE, duration));      // 狀態 - 不會被敵方選中
            subStatusEidList.Add(AddBtlUnitSubStatusImmuneToAllCC(unitE, duration));           // 狀態 - 免疫控場
            // Put sub-status entity id list into unit
            unitE.ReplaceBattleUnitStatusSuperArmorSubStatusInstEids(subStatusEidList);
        }
        public void RemoveBtlUnitStatusSuperArmor(BattleEntity unitE) {
            // A unit without super armor is left as is; the status and its id list are always set
            // together by the add method, so the list is assumed present past this point.
            if (!unitE.hasBattleUnitStatusSuperArmor) return;
            // Status
            unitE.RemoveBattleUnitStatusSuperArmor();
            // Sub-status
            foreach (int subE in unitE.battleUnitStatusSuperArmorSubStatusInstEids.Value) {
                // Flags the entity for destruction; until then an expired sub-status is still
                // ignored by the queries because its Duration is checked.
                _currentBattleContext.GetEntityWithId(subE).isBattleDestroyed = true;
            }
            // The id list is removed last because the loop above reads it.
            unitE.RemoveBattleUnitStatusSuperArmorSubStatusInstEids();
        }

        #endregion
        #region Battle Unit - Nontargetable To Oppo

        /// <summary>
        /// 對戰中單位狀態 - 不會被敵方選中
        /// </summary>
        public int AddBtlUnitSubStatusNontargetableToOpponent(BattleEntity unitE, float duration) {
            // Every AddBtlUnitSubStatus… method follows this pattern: a fresh entity gets the
            // status component and the owner eid, and its id is returned so a caller can destroy
            // it later.
            BattleEntity sub = _currentBattleContext.CreateEntity();
            sub.AddBattleUnitStatusNontargetableToOpponent(duration, false);
            sub.AddBattleUnitStatusOwnerEid(unitE.id.Value);
            return sub.id.Value;
        }
        /// <summary>
        /// A unit may own several entities with the same status; one with a positive Duration is
        /// enough. Example: durations 0 and 1.5 give true, durations 0 and -0.2 give false.
        /// </summary>
        public bool IsBtlUnitNontargetableToOpponent(BattleEntity unitE) {
            return _currentBattleContext.GetEntitiesWithBattleUnitStatusOwnerEid(unitE.id.Value).Any(e => e.hasBattleUnitStatusNontargetableToOpponent && e.battleUnitStatusNontargetableToOpponent.Duration > 0);
        }

        #endregion
        #region Battle Unit - Nontargetable To Ally

        /// <summary>
        /// 對戰中單位狀態 - 不會被我方選中
        /// </summary>
        public int AddBtlUnitSubStatusNontargetableToAlly(BattleEntity unitE, float duration) {
            // The same pattern as the opponent version, with the ally-side status component on the
            // new entity.
            BattleEntity sub = _currentBattleContext.CreateEntity();
            sub.AddBattleUnitStatusNontargetableToAlly(duration, false);
            sub.AddBattleUnitStatusOwnerEid(unitE.id.Value);
            return sub.id.Value;
        }
        public bool IsBtlUnitNontargetableToAlly(BattleEntity unitE) {
            return _currentBattleContext.GetEntitiesWithBattleUnitStatusOwnerEid(unitE.id.Value).Any(e => e.hasBattleUnitStatusNontargetableToAlly && e.battleUnitStatusNontargetableToAlly.Duration > 0);
        }

        #endregion
        #region Battle Unit - Immune To All CC

        /// <summary>
        /// 對戰中單位狀態 - 免疫所有CC
        /// </summary>
        public bool IsBtlUnitImmuneToAllCC(BattleEntity unitE) {
            // Matches only the ImmuneToAllCC component; IsCCImmuneType classifies immune types and
            // does not read these entities.
            return _currentBattleContext.GetEntitiesWithBattleUnitStatusOwnerEid(unitE.id.Value).Any(e => e.hasBattleUnitStatusImmuneToAllCC && e.battleUnitStatusImmuneToAllCC.Duration > 0);
        }
        public int AddBtlUnitSubStatusImmuneToAllCC(BattleEntity unitE, float duration) {
            // AddBtlUnitStatusSuperArmor uses this method, so super armor shows up here as CC
            // immunity for the same duration.
            BattleEntity sub = _currentBattleContext.CreateEntity();
            sub.AddBattleUnitStatusImmuneToAllCC(duration);
            sub.AddBattleUnitStatusOwnerEid(unitE.id.Value);
            return sub.id.Value;
        }
        #endregion
        #region Battle Unit - Immune To Good Effects
        /// <summary>
        /// 對戰中單位狀態 - 免疫好效果
        /// </summary>
        public bool IsBtlUnitImmuneToGoodEffects(BattleEntity unitE) {
            // Reads the ImmuneToGoodEffect component only; a bad-effect immunity on the same unit
            // does not change this result.
            return _currentBattleContext.GetEntitiesWithBattleUnitStatusOwnerEid(unitE.id.Value).Any(e => e.hasBattleUnitStatusImmuneToGoodEffect && e.battleUnitStatusImmuneToGoodEffect.Duration > 0);
        }
        public int AddBtlUnitSubStatusImmuneToGoodEffects(BattleEntity unitE, float duration) {
            BattleEntity sub = _currentBattleContext.CreateEntity();
            sub.AddBattleUnitStatusImmuneToGoodEffect(duration);
            sub.AddBattleUnitStatusOwnerEid(unitE.id.Value);
            return sub.id.Value;
        }

        #endregion
        #region Battle Unit - Immune To Bad Effects

        /// <summary>
        /// 對戰中單位狀態 - 免疫壞的效果
        /// </summary>
        public bool IsBtlUnitImmuneToBadEffects(BattleEntity unitE) {
            return _currentBattleContext.GetEntitiesWithBattleUnitStatusOwnerEid(unitE.id.Value).Any(e => e.hasBattleUnitStatusImmuneToBadEffect && e.battleUnitStatusImmuneToBadEffect.Duration > 0);
        }
        public int AddBtlUnitSubStatusImmuneToBadEffects(BattleEntity unitE, float duration) {
            BattleEntity sub = _currentBattleContext.CreateEntity();
            sub.AddBattleUnitStatusImmuneToBadEffect(duration);
            sub.AddBattleUnitStatusOwnerEid(unitE.id.Value);
            return sub.id.Value;
        }
        #endregion
        #region Battle Unit - Immune To Damage

        /// <summary>
        /// 對戰中單位狀態 - 免疫傷害
        /// </summary>
        public bool IsBtlUnitImmuneToDamage(BattleEntity unitE) {
            // True while any damage-immunity entity of the unit still has a positive Duration.
            return _currentBattleContext.GetEntitiesWithBattleUnitStatusOwnerEid(unitE.id.Value).Any(e => e.hasBattleUnitStatusImmuneToDamage && e.battleUnitStatusImmuneToDamage.Duration > 0);
        }

        public int AddBtlUnitSubStatusImmuneToDamage(BattleEntity unitE, float duration) {
            BattleEntity sub = _currentBattleContext.CreateEntity();
            sub.AddBattleUnitStatusImmuneToDamage(duration);
            sub.AddBattleUnitStatusOwnerEid(unitE.id.Value);
            return sub.id.Value;
        }
        #endregion
        #region Battle Unit - Immune To Heal

        /// <summary>
        /// 對戰中單位狀態 - 免疫回復
        /// </summary>
        public bool IsBtlUnitImmuneToHeal(BattleEntity unitE) {
            // The heal-immunity check reads the same owner-eid lookup as the other queries.
            return _currentBattleContext.GetEntitiesWithBattleUnitStatusOwnerEid(unitE.id.Value).Any(e => e.hasBattleUnitStatusImmuneToHeal && e.battleUnitStatusImmuneToHeal.Duration > 0);
        }
        public int AddBtlUnitSubStatusImmuneToHeal(BattleEntity unitE, float duration) {
            BattleEntity sub = _currentBattleContext.CreateEntity();
            sub.AddBattleUnitStatusImmuneToHeal(duration);
            sub.AddBattleUnitStatusOwnerEid(unitE.id.Value);
            return sub.id.Value;
        }

        #endregion
        #region Battle Unit - Immune To Rcvy/Dsp

        /// <summary>
        /// 對戰中單位狀態 - 免疫回魔
        /// </summary>
        public bool IsBtlUnitImmuneToRcvyDsp(BattleEntity unitE) {
            // Like the other queries, this one looks only at entities already indexed under the
            // unit's id.
            return _currentBattleContext.GetEntitiesWithBattleUnitStatusOwnerEid(unitE.id.Value).Any(e => e.hasBattleUnitStatusImmuneToRcvyDsp && e.battleUnitStatusImmuneToRcvyDsp.Duration > 0);
        }
        public int AddBtlUnitSubStatusImmuneToRcvyDsp(BattleEntity unitE, float duration) {
            BattleEntity sub = _currentBattleContext.CreateEntity();
            sub.AddBattleUnitStatusImmuneToRcvyDsp(duration);
            sub.AddBattleUnitStatusOwnerEid(unitE.id.Value);
            return sub.id.Value;
        }

        #endregion

        // Unit common

        public void RemoveBtlUnitAllSubStatus(BattleEntity unitE) {
            // Flags every entity indexed under the unit's id, whatever status it carries. The
            // SuperArmor component and its id list stay on the unit itself.
            int ownerEid = unitE.id.Value;
            IEnumerable<BattleEntity> subEntities = _currentBattleContext.GetEntitiesWithBattleUnitStatusOwnerEid(ownerEid);
            foreach (BattleEntity e in subEntities) {
                e.isBattleDestroyed = true;
            }
        }

        /// <summary>
        /// Candidates are units in combat on the other team at or ahead of the clinging unit in its
        /// facing direction, and among them units whose specialty_s is "SPT" come first. The pick
        /// is the farthest candidate in the facing direction. Example: the clinger faces Right at
        /// X=2 with enemies at X=3 (SPT) and X=8; the result is X=3, or X=8 if no candidate is SPT.
        /// Any facing other than Right takes the left branch, and the method returns null when
        /// there is no candidate.
        /// </summary>
        public BattleEntity GetCLINGSkillTarget(BattleEntity clingUnitE)
        {
            BattleEntity clingTargetUnitE;
            if (clingUnitE.battleFaceDir.Value == DirX.Right)
            {
                var candidateUnitEs = _units.AsEnumerable()
                    .Where(unitE => IsBtlUnitInCombat(unitE)
                                    && unitE.battleTeam.Value != clingUnitE.battleTeam.Value
                                    && unitE.position.Value.X >= clingUnitE.position.Value.X);
                if (!candidateUnitEs.Any()) return null;
                // The LINQ queries are deferred, so each Any, OrderBy or First re-runs the Where
                // filter over _units.
                var specialtySptCandidateUnitEs = candidateUnitEs.Where(unitE => unitE.battleGDUnit.GDUnit.specialty_s == "SPT");
                if (specialtySptCandidateUnitEs.Any())
                {
                    // 天敵-SPT 對象可選到面前補兵-SPT單位
                    clingTargetUnitE = specialtySptCandidateUnitEs.OrderByDescending(unitE => unitE.position.Value.X).First();
                }
                else
                {
                    clingTargetUnitE = candidateUnitEs.OrderByDescending(unitE => unitE.position.Value.X).First();
                }
                return clingTargetUnitE;
            }
            else // DirX.Left
            {
                var candidateUnitEs = _units.AsEnumerable()
                    .Where(unitE => IsBtlUnitInCombat(unitE)
                                    && unitE.battleTeam.Value != clingUnitE.battleTeam.Value
                                    && unitE.position.Value.X <= clingUnitE.position.Value.X);
                var specialtySptCandidateUnitEs = candidateUnitEs.Where(unitE => unitE.battleGDUnit.GDUnit.specialty_s == "SPT");
                // In this branch the SPT query is built before the empty check; since nothing runs
                // until it is enumerated, the result is the same as in the Right branch.
                if (!candidateUnitEs.Any()) return null;
                if (specialtySptCandidateUnitEs.Any())
                {
                    // 天敵-SPT 對象可選到面前補兵-SPT單位
                    clingTargetUnitE = specialtySptCandidateUnitEs.OrderBy(unitE => unitE.position.Value.X).First();
                }
                else
                {
                    clingTargetUnitE = candidateUnitEs.OrderBy(unitE => unitE.position.Value.X).First();
                }
                return clingTargetUnitE;
            }
        }

        #region ActNkahoPlant

        /// <summary>
        /// Clamps X between the default User spawner (lower bound) and the default Enemy spawner
        /// (upper bound). Example: spawners at -10 and 10 turn 12 into 10 and -15 into -10. First
        /// throws if either team has no default spawner.
        /// </summary>
        private float LimitXPosBySpawners(float xPos)
        {
            var spawnerEs = _currentBattleContext.GetGroup(BattleMatcher.BattleUnitSpawner).AsEnumerable().Where(spawnerE=>spawnerE.isBattleDefaultSpawner);
            float leftSpawnerXPos = spawnerEs.First(spawnerE => spawnerE.battleTeam.Value == TeamType.User).position.Value.X;
            float rightSpawnerXPos = spawnerEs.First(spawnerE => spawnerE.battleTeam.Value == TeamType.Enemy).position.Value.X;
            if (xPos < leftSpawnerXPos) return leftSpawnerXPos;
            if (xPos > rightSpawnerXPos) return rightSpawnerXPos;
            return xPos;
        }

        private Vector2 GetNKAHOPlantSummonPosByTargetUnit(BattleEntity nkahoUnitE, BattleEntity targetE, GameData.JsonObject.Unit gdPlantUnit)
        {

            // dis is the corrected sum of the plant body radius and the target's radius. The plant
            // is placed atkRange_s + dis from the target on the side opposite the NKAHO's facing.
            // Example: target at X=5, range 3, dis 1 with the NKAHO facing Left gives X=9.
            float dis = ApplyUnitDistCorrection(NKAHO_PLANT_BODY_RADIUS + targetE.battleUnitPropertyRadius.Value);
            float plantSummonXPos = targetE.position.Value.X + (nkahoUnitE.battleFaceDir.Value == DirX.Left ? gdPlantUnit.atkRange_s + dis : -(gdPlantUnit.atkRange_s + dis));
            plantSummonXPos = LimitXPosBySpawners(plantSummonXPos);
            // Y is the NKAHO's Y plus a random offset within ±NKAHO_PLANT_SUMMON_BOX_VALUE, drawn
            // from the random service keyed by the battle name.
            float plantSummonYPos = nkahoUnitE.position.Value.Y + Contexts.Meta.RandomService.Float(_currentBattleContext.battleName.Value, -NKAHO_PLANT_SUMMON_BOX_VALUE, NKAHO_PLANT_SUMMON_BOX_VALUE);
            return new Vector2(plantSummonXPos, plantSummonYPos);
        }

        private Vector2 GetNKAHOPlantSummonPosByNKAHOPos(BattleEntity nkahoUnitE, GameData.JsonObject.Unit gdPlantUnit)
        {
            // dis is the NKAHO's attack range minus the plant's. Example: NKAHO at X=0 facing
            // Right with range 6 and plant range 4 gives X=-2. If the plant's range is longer, dis
            // is negative and the plant lands in front instead.
            float dis = nkahoUnitE.battleGDUnit.GDUnit.atkRange_s - gdPlantUnit.atkRange_s;
            float plantSummonXPos = nkahoUnitE.position.Value.X + (nkahoUnitE.battleFaceDir.Value == DirX.Left ? dis : -dis);
            plantSummonXPos = LimitXPosBySpawners(plantSummonXPos);
            float plantSummonYPos = nkahoUnitE.position.Value.Y + Contexts.Meta.RandomService.Float(_currentBattleContext.battleName.Value, -NKAHO_PLANT_SUMMON_BOX_VALUE, NKAHO_PLANT_SUMMON_BOX_VALUE);
            return new Vector2(plantSummonXPos, plantSummonYPos);
        }

        public void SummonNkahoPlant(BattleEntity nkahoUnitE, string plantUnitID, float lifetime, BattleEntity targetE, bool isEnlargeWhenSummon)
        {
            GameData.JsonObject.Unit gdPlantUnit = Contexts.GameData.GetUnit(plantUnitID);
            // A null target places the plant relative to the NKAHO; otherwise it is placed
            // relative to the target.
            Vector2 plantSummonPos = targetE == null ? GetNKAHOPlantSummonPosByNKAHOPos(nkahoUnitE, gdPlantUnit) : GetNKAHOPlantSummonPosByTargetUnit(nkahoUnitE, targetE, gdPlantUnit);
            SummonNkahoPlantWithPosition(nkahoUnitE, plantUnitID, lifetime, isEnlargeWhenSummon, plantSummonPos);
        }

        public void SummonNkahoPlantWithPosition(BattleEntity nkahoUnitE, string plantUnitID, float lifetime, bool isEnlargeWhenSummon, Vector2 summonPos)
        {
            // The plant is a token unit on the NKAHO's team, created with the NKAHO's id as its
            // last argument. Its lifetime becomes a forced-kill delay timer.
            BattleEntity plantUnitE = Contexts.Meta.EntityService.CreateTokenUnit(_currentBattleContext, plantUnitID, summonPos, nkahoUnitE.battleTeam.Value, nkahoUnitE.id.Value);
            plantUnitE.AddBattleTimerUnitForceKillDelay((ObscuredFloat)lifetime);
            plantUnitE.isBattleUnitEnlargeWhenAppear = isEnlargeWhenSummon;
        }
        #endregion


        /// <summary>
        /// Returns true when familyType_s is empty, when FamilyTypeTeam is neither SELF nor ENEMY,
        /// or when no party is found. Otherwise it is true only if some unit in the chosen party
        /// has a matching family_s. SELF checks the party of the given team and ENEMY checks the
        /// other one.
        /// </summary>
        bool FamilyTypeCheckValid(PassiveEffect gdPassiveEffect, TeamType team) {
            // The party id is the string form of the battle manager's party-type value, used to
            // look up both parties.
            string partyID = _currentBattleManagerContext.btlMgrPartyType.Value.ToString();
            if (!String.IsNullOrEmpty(gdPassiveEffect.familyType_s)) {
                ObscuredString family = gdPassiveEffect.familyType_s;
                EffectTarget target = gdPassiveEffect.FamilyTypeTeam;
                WorldEntity checkParty = null;
                if (target == EffectTarget.SELF) {
                    checkParty = (team == TeamType.User) ? Contexts.WorldInstService.GetUserParty(partyID) : Contexts.WorldInstService.GetEnemyParty(partyID);
                }
                else if (target == EffectTarget.ENEMY) {
                    checkParty = (team == TeamType.User) ? Contexts.WorldInstService.GetEnemyParty(partyID) : Contexts.WorldInstService.GetUserParty(partyID);
                }
                if (checkParty != null) {
                    // Eids below zero are skipped as false before any World lookup.
                    return checkParty.worldPartyUnitEids.Value.Any(unitEid => unitEid >= 0 ? Contexts.World.GetEntityWithId(unitEid).worldGDUnit.GDUnit.family_s == family : false);
                }
            }
            return true;
        }

        public void ActivatePassiveEffectsForTriggerOFD(int worldUnitEid) {
            String partyID = _currentBattleManagerContext.btlMgrPartyType.Value.ToString();
            WorldEntity userParty = Contexts.WorldInstService.GetUserParty(partyID);
            // Any unit not listed in the user party is treated as Enemy.
            TeamType team = userParty.worldPartyUnitEids.Value.Contains(worldUnitEid) ? TeamType.User : TeamType.Enemy;
            var passiveEffectInstEs = Contexts.World.GetEntitiesWithWorldPassiveEffectInstOwnerEid(worldUnitEid).Where(e => e.worldPassiveEffectData.Data.IsValidTRIGGER());
            foreach (WorldEntity instE in passiveEffectInstEs) {
                PassiveEffect_TRIGGER eff = instE.worldPassiveEffectData.Data as PassiveEffect_TRIGGER;
                BattleEntity battlePsvEffE = _currentBattleContext.CreateEntity();
                battlePsvEffE.ReplaceBattleUnitPassiveEffectOwnerPartyTeam(team);
                battlePsvEffE.ReplaceBattleUnitPassiveEffectOwnerWorldEid(worldUnitEid);
                battlePsvEffE.ReplaceBattleUnitPassiveEffectData(eff);
                battlePsvEffE.ReplaceBattleUnitPassiveEffectTrigger(eff.ConditionType, eff);
                // Only the two DURATION condition types get a timer, seeded from conditionValue_s;
                // any other type throws after the entity and its components have already been
                // created.
                switch (eff.ConditionType) {
                    case PsvEff_TRIGGER_ConditionType.DURATION_DAMAGE_COUNT:
                    case PsvEff_TRIGGER_ConditionType.DURATION_TIMER:
                        battlePsvEffE.ReplaceBattleUnitPassiveEffectTriggerTimer(eff.conditionValue_s);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }
        public void RemovePassiveEffectForTriggerOFD(int worldUnitEid) {
            // Flags every battle entity indexed under this world eid, whichever method created it.
            var battlePsvEffEs = _currentBattleContext.GetEntitiesWithBattleUnitPassiveEffectOwnerWorldEid(worldUnitEid);
            foreach (BattleEntity e in battlePsvEffEs) {
                e.isBattleDestroyed = true;
            }
        }
        /// <summary>
        /// Called when instantiate battle unit
        /// </summary>
        public void ActivatePassiveEffects(BattleEntity unitE) {
            // A battle unit with no world eid gets no passive effects at all.
            if (!unitE.hasBattleUnitWorldEid) return;
            String partyID = _currentBattleManagerContext.btlMgrPartyType.Value.ToString();
            // The unit's own instances are kept unless they are NULL_VAL, TRIGGER_OFD or
            // TRIGGER_SCF, a TRIGGER flagged isOFD_s, or a TRIGGER or OFD-type effect that has a
            // use type. They must also belong to the current party when they carry party info,
            // pass the family check for the unit's team, have a valid content type for the party,
            // and not be destroyed.
            var psvEffWorldUnitApplyEs = Contexts
                .World.GetEntitiesWithWorldPassiveEffectInstOwnerEid(unitE.battleUnitWorldEid.Value)
                .Where(instE => (
                    instE.worldPassiveEffectData.Type != PassiveEffectType.NULL_VAL &&
                    instE.worldPassiveEffectData.Type != PassiveEffectType.TRIGGER_OFD &&
                    instE.worldPassiveEffectData.Type != PassiveEffectType.TRIGGER_SCF &&
                    (instE.worldPassiveEffectData.Type != PassiveEffectType.TRIGGER || !(bool)(instE.worldPassiveEffectData.Data as PassiveEffect_TRIGGER).isOFD_s)
                    && (instE.worldPassiveEffectData.Type != PassiveEffectType.TRIGGER || instE.worldPassiveEffectData.Data.UseType == PsvEffUseType.NULL_VAL)
                    && (!instE.worldPassiveEffectData.Data.IsOFDType() || instE.worldPassiveEffectData.Data.UseType == PsvEffUseType.NULL_VAL)
                    && (!instE.hasWorldPassiveEffectPartyInfo || instE.worldPassiveEffectPartyInfo.PartyID == partyID)
                    && FamilyTypeCheckValid(instE.worldPassiveEffectData.Data, unitE.battleTeam.Value)
                    && PsvEffHelper.IsPsvEffContentTypeValid(instE.worldPassiveEffectData.Data.ContentType, partyID)
                    && !instE.isWorldDestroyed
                    ));
            // Instances whose parent type is SILVER_COIN, CONTEST or DUNGEON apply to any unit
            // whose GD data fits the effect's use type. Only the type, use type and content type
            // are checked here.
            var psvEffPartyApplyEs = Contexts
                .World
                .GetEntitiesWithWorldPassiveEffectInstParentType(PassiveEffectParentType.SILVER_COIN)
                .Concat(Contexts
                    .World
                    .GetEntitiesWithWorldPassiveEffectInstParentType(PassiveEffectParentType.CONTEST))
                .Concat(Contexts
                    .World
                    .GetEntitiesWithWorldPassiveEffectInstParentType(PassiveEffectParentType.DUNGEON))
                .Where(instE => {
                        PassiveEffect gdEff = instE.worldPassiveEffectData.Data;
                        return (
                            instE.worldPassiveEffectData.Type != PassiveEffectType.NULL_VAL
                            && PsvEffHelper.IsPsvEffUseTypeValid(gdEff.UseType, unitE.battleGDUnit.GDUnit)
                            && PsvEffHelper.IsPsvEffContentTypeValid(gdEff.ContentType, partyID)
                        );
                    }
                );
            // Enumerating both deferred queries into one list fixes the creation order: the unit's
            // own effects come first, then the party-wide ones.
            List<WorldEntity> psvEffApplyEs = new List<WorldEntity>();
            psvEffApplyEs.AddRange(psvEffWorldUnitApplyEs);
            psvEffApplyEs.AddRange(psvEffPartyApplyEs);

            foreach (WorldEntity instE in psvEffApplyEs) {
                // One battle passive-effect entity is created per selected instance, with the unit
                // as its target and the remaining arguments fixed.
                this.CreatePassiveEffectEntity(instE.worldPassiveEffectData.Data, instE.worldPassiveEffectData.Type, unitE, null, -1, false, false, null);
            }
        }
        
    }
}
