/*
 * Adds per-unit extras to normal attacks, swaps deck units onto and off the battlefield, and
 * clears crowd-control statuses on battle entities. ProcessJoinUnit resets the team's join
 * cooltime and marks the deck unit as in-field. During combat it also picks a Y slot and an X drop
 * position, taken from a retreating unit or from the opponent's spearhead, and queues the drop on
 * the team's unit-dropper entity. ProcessRetreatUnit flags the battle unit as retreating and moves
 * its skill cooltime and trigger data back onto the deck entity. The Remove* methods each drop one
 * status component and then recompute the shared forbidden flags from the statuses that remain, so
 * a flag is cleared only once no remaining checked status still needs it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using GameData;
using GameData.JsonObject;
using GameEnums;
using Utilities;
using Entitas;
using FENVOLIA.Helper;
using Views.Effect;

namespace Battle
{
    public partial class LogicService
    {
        /// <summary>
        /// Returns true only for a main attack in AttackMode.All from a KATE-group unit whose
        /// attacker is still in combat. In that case it adds one to the attacker's stack count,
        /// capped at the unit's valueA_s. The result is true even when the cap stops the increment,
        /// so callers learn that the attack was recognised, not that a stack was gained.
        /// </summary>
        public bool ProcessKateNormalAttack(BattleEntity attackE)
        {
            var isKateNormalAttackDetected = attackE.battleAttackerInfo.GDUnit.LogicGroup == UnitLogicGroup.KATE
                                             && attackE.battleAttackMode.Value == AttackMode.All &&
                                             attackE.isBattleMainAttack;

            if (isKateNormalAttackDetected)
            {
                var attacker = _currentBattleContext.GetEntityWithId(attackE.battleAttackerInfo.Eid);

                if (IsBtlUnitInCombat(attacker) == true)
                {
                    // An attacker with no stack component yet counts as 0, so its first qualifying
                    // attack creates the component with a value of 1.
                    var accumCount = attacker.hasBattleUnitKATEStackCount
                        ? (int)attacker.battleUnitKATEStackCount.Value
                        : 0;
                    var maxCount = Contexts.GameData.GetUnitActionValue(attackE.battleAttackerInfo.GDUnit).valueA_s;

                    // With a cap of 3, stacks go 0→1→2→3 and then stay at 3; the method still
                    // returns true on every later hit.
                    if (accumCount < maxCount)
                    {
                        attacker.ReplaceBattleUnitKATEStackCount(accumCount + 1);
                    }

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Rolls a percentage chance on a qualifying main attack. On success it fires up to
        /// valueB_s extra melee hits, each at a different random enemy and each carrying a damage
        /// bonus of valueC_s percent.
        /// </summary>
        public void ProcessCarawayNormalAttack(BattleEntity attackE)
        {
            var isCarawayNormalAttackDetected = attackE.battleAttackerInfo.GDUnit.LogicGroup ==
                                                UnitLogicGroup.CARAWAY
                                                && attackE.battleAttackMode.Value == AttackMode.All &&
                                                attackE.isBattleMainAttack;

            if (isCarawayNormalAttackDetected)
            {
                var attacker = _currentBattleContext.GetEntityWithId(attackE.battleAttackerInfo.Eid);

                // A unit that has left combat gets no extra hits, and no random draw is spent for
                // it.
                if (IsBtlUnitInCombat(attacker) == false)
                {
                    return;
                }

                var attackerUnit = Contexts.GameData.GetUnitActionValue(attackE.battleAttackerInfo.GDUnit);

                // The three values come from unit action data, read as whole percentages for
                // chance and damage and as a plain count for projectiles.
                var probability = attackerUnit.valueA_s;
                var projectileCount = attackerUnit.valueB_s;
                var damage = attackerUnit.valueC_s;

                // The chance is turned into a fraction, so a valueA_s of 25 gives Bool(…, 0.25f).
                // The draw goes through RandomService keyed by the battle name rather than a local
                // generator.
                var isOccurred = Contexts.Meta.RandomService.Bool(
                    _currentBattleContext.battleName.Value, probability / (float)100);

                if (isOccurred)
                {
                    // Every projectile from this proc shares one attack group created for the
                    // attacker's Eid.
                    var attackGroupE = CreateAttackGroupEntity(attackE.battleAttackerInfo.Eid);

                    var enemyTeam = GetOppositeTeam(attacker.battleTeam.Value);
                    // Builds a separate list of enemy units, so removing picked targets below does
                    // not change _units itself.
                    var oppUnitES = _units.AsEnumerable()
                        .Where(unitE => unitE.battleTeam.Value == enemyTeam).ToList();

                    for (var i = 0; i < projectileCount; i++)
                    {
                        // When there are fewer enemies than projectiles, the loop stops early. For
                        // example, with 5 projectiles and 2 enemies, only 2 hits are created.
                        if (oppUnitES.Any() == false)
                        {
                            return;
                        }

                        var targetE = Contexts.Meta.RandomService.Element(
                            _currentBattleContext.battleName.Value, oppUnitES);

                        // The last argument grows by 0.1·8/3 ≈ 0.267 per projectile, giving about
                        // 0.267, 0.533 and 0.8 for the first three hits.
                        var projectileE = CreateMeleeAttackEntity(attacker, targetE, attackGroupE.id.Value, 0.1f * 8 / 3f * (i + 1));
                        // A valueC_s of 150 becomes a bonus of 1.5 on the projectile.
                        projectileE.AddBattleActiveSkillBonus(damage / (float)100);
                        projectileE.ReplaceBattleAttackUnitHitEffect(
                            Contexts.Meta.ViewConstantService.Caraway_GetHitEffIDs(attacker.battleGDUnit.GDUnit, false),
                            Contexts.Meta.ViewConstantService.Caraway_GetHitEffIDs(attacker.battleGDUnit.GDUnit, true),
                            UnitHitEffectType.None);
                        // Removing the chosen target means no enemy is hit twice by the same proc.
                        oppUnitES.Remove(targetE);
                    }
                }
            }
        }

        /// <summary>
        /// Converts a percentage of the HP accumulated by a damage-restore skill into a heal for
        /// the skill's owner. For example, with 200 accumulated and a restore value of 30,
        /// FloatMulti(200, 0.3) gives 60.
        /// </summary>
        public void ProcessDmgRestoreFinished(BattleEntity dmgRestoreE)
        {
            var dmgRestoreAmt = FFInteger.FloatMulti(dmgRestoreE.battleActiveSkillAccumHP.Value,
                dmgRestoreE.battleActiveSkillDmgRestore.Value / (float)100);
            
            // A zero or negative result creates no heal and no effect.
            if (dmgRestoreAmt > 0)
            {
                var targetEid = dmgRestoreE.battleActiveSkillDmgRestore.OwnerEID;
                var targetE = _currentBattleContext.GetEntityWithId(targetEid);

                // The heal applies only if the owner is still in combat. It is sent as a
                // proxy-heal entity, with a separate view entity for the body effect.
                if (IsBtlUnitInCombat(targetE) == true)
                {
                    var healE = _currentBattleContext.CreateEntity();
                    healE.AddBattleProxyHeal(dmgRestoreAmt, targetEid, targetE.battleGDUnit.GDUnit.id_s);

                    var healViewE = _currentBattleContext.CreateEntity();
                    // The visual is attached to the target and cleared by battle end, with 3.0
                    // passed as its last argument.
                    healViewE.AddBattleViewUnitBodyEffect(targetEid, "heal_1", "heal_1", FF.EntityView.BattleView.BodyEffectClearType.ByBattleEnd, 3.0F);
                }
            }
        }

        /// <summary>
        /// When the target is airborne, uses the Y it had when launched instead of its current
        /// height. This keeps a teleport on the target's ground line while the target is in the
        /// air.
        /// </summary>
        public Vector2 GetTeleportPos(BattleEntity targetE)
        {
            return new Vector2(targetE.position.Value.X,
                targetE.hasAirborneAccel ? (float)targetE.airborneAccel.StartYPos : targetE.position.Value.Y);
        }

        /// <summary>
        /// Sets both the running timer and its maximum to the same fresh cooltime for one team. The
        /// countdown therefore restarts from full, and any ratio of timer to maximum reads as 1.
        /// Any team other than User uses the enemy components.
        /// </summary>
        public void ResetDeckJoinCooltime(TeamType team)
        {
            var cooltime = _currentBattleContext.LogicService.GetDeckJoinCooltime();

            if (team == TeamType.User)
            {
                _currentBattleContext.ReplaceBattleDeckUserTimerGlobalJoinCooltime(cooltime);
                _currentBattleContext.ReplaceBattleDeckUserMaxGlobalJoinCooltime(cooltime);
            }
            else
            {
                _currentBattleContext.ReplaceBattleDeckEnemyTimerGlobalJoinCooltime(cooltime);
                _currentBattleContext.ReplaceBattleDeckEnemyMaxGlobalJoinCooltime(cooltime);
            }
        }

        /// <summary>
        /// Queues a drop for a joining unit at the retreating unit's last position.
        /// DropTargetUnitEid is -1 because there is no target unit to follow.
        /// </summary>
        private void UpdateUnitDropperBySwapUnit(TeamType team, int dropUnitWorldEid, BattleEntity retreatingUnitE, Vector2 oriGenPos)
        {
            var unitDropperE = _currentBattleContext.GetGroup(BattleMatcher.BattleUnitDropper).AsEnumerable()
                .FirstOrDefault(dropperE => dropperE.battleTeam.Value == team);
            
            // The drop list and the delay list are appended together, so each entry lines up by
            // index with its 0.88 delay.
            var unitDropList = unitDropperE.battleUnitDropper.UnitDropList;
            var unitDropDelay = unitDropperE.battleUnitDropper.UnitDropDelay;
            unitDropList.Add(new UnitDropData
            {
                WorldEid = dropUnitWorldEid,
                DropTargetLastPos = retreatingUnitE.position.Value,
                DropTargetUnitEid = -1
            });
            unitDropDelay.Add(0.88f);
            
            // Replaces the component with the same lists it changed in place, so listeners of the
            // component are notified of the change.
            unitDropperE.ReplaceBattleUnitDropper(unitDropList, unitDropDelay);
        }

        /// <summary>
        /// Queues a drop at the opposing front unit's X, on the Y row of the generated position,
        /// and records that unit's id as the drop target.
        /// </summary>
        private void UpdateUnitDropperByOppFrontUnit(TeamType team, int dropUnitWorldEid, BattleEntity frontOppUnitE, Vector2 oriGenPos)
        {
            var unitDropperE = _currentBattleContext.GetGroup(BattleMatcher.BattleUnitDropper).AsEnumerable()
                .FirstOrDefault(dropperE => dropperE.battleTeam.Value == team);
            
            var unitDropList = unitDropperE.battleUnitDropper.UnitDropList;
            var unitDropDelay = unitDropperE.battleUnitDropper.UnitDropDelay;
            unitDropList.Add(new UnitDropData
            {
                WorldEid = dropUnitWorldEid,
                DropTargetLastPos = new Vector2(frontOppUnitE.position.Value.X, oriGenPos.Y),
                DropTargetUnitEid = frontOppUnitE.id.Value,
            });
            unitDropDelay.Add(0.88f);
            
            unitDropperE.ReplaceBattleUnitDropper(unitDropList, unitDropDelay);
        }   

        /// <summary>
        /// Increments the team's entry in the entered-count map. It then replaces the component so
        /// the change is seen as an update rather than a silent in-place mutation.
        /// </summary>
        private void UpdateUnitEnteredCountForJoin(TeamType team)
        {
            var unitEnteredCount = _currentBattleManagerContext.btlMgrUnitEnteredCount.Value;
            unitEnteredCount[team]++;
            _currentBattleManagerContext.ReplaceBtlMgrUnitEnteredCount(unitEnteredCount);
        }

        /// <summary>
        /// Spawns a one-shot "warp_1" effect at the drop point. The effect data is initialised with
        /// the battle name before it is attached.
        /// </summary>
        private void ShowJoinDropEffect(Vector2 dropPos)
        {
            var dropEffE = _currentBattleContext.CreateEntity();
            var data = new EffectData
            {
                Pos = dropPos.ToUnityVector(),
                PrefabID = "warp_1"
            };
            data.Initialize(_currentBattleContext.battleName.Value);
            dropEffE.AddBattleViewEffectData(data, 0, true);
        }

        /// <summary>
        /// Next(0, 4) excludes 4, so one of CARD_CHANGE_0 to CARD_CHANGE_3 is played.
        /// </summary>
        private void PlayCardChangeSound()
        {
            var soundE = _currentBattleContext.CreateEntity();
            var rand = new Random();
            soundE.AddBattleSoundEffect("CARD_CHANGE_" + rand.Next(0, 4), 0f);
        }

        /// <summary>
        /// Writes a unit's world Eid into one in-field deck slot. A negative slot index leaves the
        /// slots untouched and sends no replace.
        /// </summary>
        public void UpdateInFieldUnitsEntity(int worldUnitEid, int slotIdx, TeamType team)
        {
            var unitsE = _currentBattleContext.LogicService.GetInFieldUnitsEntity(team);
            var ids = unitsE.battleDeckInFieldUnits.WorldEids;
            if (slotIdx >= 0)
            {
                ids[slotIdx] = worldUnitEid;
                unitsE.ReplaceBattleDeckInFieldUnits(ids);
            }
        }

        /// <summary>
        /// Mirrors UpdateInFieldUnitsEntity for the out-field slots, including skipping the write
        /// for a negative slot index.
        /// </summary>
        public void UpdateOutFieldUnitsEntity(int worldUnitEid, int slotIdx, TeamType team)
        {
            var unitsE = _currentBattleContext.LogicService.GetOutFieldUnitsEntity(team);
            var ids = unitsE.battleDeckOutFieldUnits.WorldEids;
            if (slotIdx >= 0)
            {
                ids[slotIdx] = worldUnitEid;
                unitsE.ReplaceBattleDeckOutFieldUnits(ids);
            }
        }

        /// <summary>
        /// Brings a deck unit onto the field. The cooltime reset, the in-field flag and the cleanup
        /// of out-field passives happen in every battle state; slot choice, drop queueing, entry
        /// counting, the effect and the sound happen only during combat. A non-null retreatingUnitE
        /// that is in combat turns the join into a swap at that unit's place.
        /// </summary>
        public void ProcessJoinUnit(int joinUnitWorldEid, TeamType team, BattleEntity retreatingUnitE = null)
        {
            var battleName = _currentBattleContext.battleName.Value;
            var spawnerGroup = _currentBattleContext.GetGroup(BattleMatcher.BattleUnitSpawner);
            var worldEid = joinUnitWorldEid;
            var opponent = team == TeamType.User ? TeamType.Enemy : TeamType.User;
            
            ResetDeckJoinCooltime(team);
            
            _currentBattleContext.GetEntityWithBattleDeckUnit(worldEid).isBattleDeckOutField = false;

            var inFieldUnitsE = _currentBattleContext.LogicService.GetInFieldUnitsEntity(team);
            // Maps the team's in-field world Eids to live battle units and drops any that have no
            // battle entity. These are the units the slot picker must avoid.
            var existUnitES = inFieldUnitsE.battleDeckInFieldUnits.WorldEids
                .Select(e => _currentBattleContext.GetEntityWithBattleUnitWorldEid(e)).Where(e => e != null).ToList();
            
            // Effects tied to being out of the field are removed as the unit returns to the field.
            RemovePassiveEffectForTriggerOFD(worldEid);

            if (_currentBattleManagerContext.btlMgrStateEntity.isBtlMgrStateCombat == true)
            {
                var worldE = Contexts.World.GetEntityWithId(worldEid);
                var oppSpearheadE = GetSpearheadUnit(opponent);
                // First requires a spawner entity for the team; its position anchors the generated
                // position and limits the drop X.
                var teamSpearheadE = spawnerGroup.AsEnumerable().First(e => e.battleTeam.Value == team);
                
                // A swap reuses the Y slot of the retreating unit. Otherwise SpawnUtil picks a
                // slot based on the units already on the field.
                var joinSlot = IsBtlUnitInCombat(retreatingUnitE) ? 
                    SpawnUtil.GetYSlotIndex(_currentBattleContext.battleName.Value, retreatingUnitE.position.Value.Y) : 
                    SpawnUtil.GetSpawnSlotToJoin(battleName, existUnitES, worldE);
                
                var generatePos = Contexts.Meta.ViewConstantService.GetUnitGenPos(battleName, joinSlot, teamSpearheadE.position.Value);
                
                if (IsBtlUnitInCombat(retreatingUnitE))
                {
                    UpdateUnitDropperBySwapUnit(team, worldE.id.Value, retreatingUnitE, generatePos);
                }
                else
                {
                    UpdateUnitDropperByOppFrontUnit(team, worldE.id.Value, oppSpearheadE, generatePos);
                }
                
                UpdateUnitEnteredCountForJoin(team);

                // The gap in front of the opposing spearhead is its radius plus 0.1, passed
                // through the distance correction.
                var adjustValue = _currentBattleContext.LogicService.ApplyUnitDistCorrection(0.1f + oppSpearheadE.battleUnitPropertyRadius.Value);
                // For example, with a corrected gap of 0.5 and an attack range of 1.5, (0.5 + 1.5)
                // × 0.75 gives 1.5 units short of the opposing spearhead.
                var distToTeleportFromSpearhead = (adjustValue + worldE.worldGDUnit.GDUnit.atkRange_s) * 0.75f;
                
                // On a swap the drop X is the retreating unit's X. For the User team, with the
                // opposing spearhead at 10 and its own spearhead at 6, Max(10 − 1.5, 6) gives 8.5.
                // The Max and Min keep the drop from landing behind the team's own spearhead.
                var offset = IsBtlUnitInCombat(retreatingUnitE) ?
                    retreatingUnitE.position.Value.X :
                    team == TeamType.User ?
                        Math.Max(oppSpearheadE.position.Value.X - distToTeleportFromSpearhead, teamSpearheadE.position.Value.X) :
                        Math.Min(oppSpearheadE.position.Value.X + distToTeleportFromSpearhead, teamSpearheadE.position.Value.X);
                
                // This position drives only the warp effect; the dropper entries queued above
                // carry their own target positions.
                var dropPos = new Vector2(offset, generatePos.Y);
                ShowJoinDropEffect(dropPos);
                
                PlayCardChangeSound();
            }
        }

        /// <summary>
        /// Takes a unit off the field. The battle unit is flagged as retreating only while it is in
        /// combat, but the deck entry is marked out-field in every case.
        /// </summary>
        public void ProcessRetreatUnit(int retreatUnitWorldEid, TeamType team)
        {
            var worldEid = retreatUnitWorldEid;
            var battleUnitE = _currentBattleContext.GetEntityWithBattleUnitWorldEid(worldEid);
            
            if (IsBtlUnitInCombat(battleUnitE) == true)
            {
                battleUnitE.isBattleUnitRetreat = true;
            }
            var battleDeckUnitE = _currentBattleContext.GetEntityWithBattleDeckUnit(worldEid);
            
            battleDeckUnitE.isBattleDeckOutField = true;
            
            // A deck unit with 0 HP keeps no skill cooltime. Any stored cooltime component is
            // removed rather than carried over.
            if (battleDeckUnitE.battleDeckUnitHP.Value == 0)
            {
                if (battleDeckUnitE.hasBattleDeckTimerSkillCooltime)
                {
                    battleDeckUnitE.RemoveBattleDeckTimerSkillCooltime();
                }
            }
            else
            {
                // A negative remaining cooltime is stored as 0 on the deck. The unit's trigger
                // data is then copied across so it carries over to the next join.
                battleDeckUnitE.ReplaceBattleDeckTimerSkillCooltime(Math.Max(0, battleUnitE.battleActiveSkillCooltime.Value));
                CopyTriggerDataFromUnitToDeck(battleUnitE, battleDeckUnitE);

                // Removing before activating means the out-field effects for this unit are rebuilt
                // from none rather than added on top of existing ones.
                RemovePassiveEffectForTriggerOFD(worldEid);
                ActivatePassiveEffectsForTriggerOFD(worldEid);
            }
        }

        /// <summary>
        /// Clears every status that has a Remove method here except banish. The one-shot flags
        /// settle once the last relevant status is gone, for example the skill flag after silence
        /// and the normal-attack flag after fear.
        /// </summary>
        public void RemoveAllCCsWithoutBanish(BattleEntity unitE)
        {
            RemoveStun(unitE);
            RemoveCurse(unitE);
            RemoveShackle(unitE);
            RemoveAirborne(unitE);
            RemoveDisarm(unitE);
            RemoveSleep(unitE);
            RemoveShrink(unitE);
            RemoveEnlarge(unitE);
            RemoveCharm(unitE);
            RemovePuppet(unitE);
            RemoveFear(unitE);
            RemoveTaunt(unitE);
            RemoveSilence(unitE);
        }
        
        /// <summary>
        /// Same as RemoveAllCCsWithoutBanish, then also clears banish and destroys its sub-status
        /// instances.
        /// </summary>
        public void RemoveAllCCs(BattleEntity unitE)
        {
            RemoveAllCCsWithoutBanish(unitE);
            RemoveBanish(unitE);
        }

        public void RemoveStun(BattleEntity unitE)
        {
            // Each Remove* method returns at once when the status is absent, so calling it on a
            // unit without that status changes nothing.
            if (unitE.hasBattleUnitStatusStun == false)
            {
                return;
            }

            unitE.RemoveBattleUnitStatusStun();
        }

        public void RemoveCurse(BattleEntity unitE)
        {
            if (unitE.hasBattleUnitStatusCurse == false)
            {
                return;
            }

            unitE.RemoveBattleUnitStatusCurse();

            // Looks up the curse's damage-over-time instance by its effect id and owner. Only the
            // first match is marked destroyed.
            var curseDotE = _currentBattleContext.GetGroup(BattleMatcher.BattleActiveSkillEffectInst)
                .AsEnumerable().FirstOrDefault(e => 
                    e.hasBattleActiveSkillDotDamage
                    && e.battleActiveSkillDotDamage.EffectID == "COMMON_CURSE_DOT_DMG"
                    && e.battleOwnerUnitEID.Value == unitE.id.Value);

            if (curseDotE != null)
            {
                curseDotE.isBattleDestroyed = true;
            }
        }

        public void RemoveShackle(BattleEntity unitE)
        {
            if (unitE.hasBattleUnitStatusShackle == false)
            {
                return;
            }

            unitE.RemoveBattleUnitStatusShackle();
            
            // The skill-attack flag is cleared only when none of the statuses checked by
            // IsBtlUnitHasAnySkillAttackForbiddenCC remain on the unit.
            if (IsBtlUnitHasAnySkillAttackForbiddenCC(unitE) == false)
            {
                unitE.ReplaceBattleUnitSkillAttackForbidden(false);
            }
            
            // Shackle is the only move-forbidding status checked, so the move flag is cleared as
            // soon as shackle is gone.
            if (IsBtlUnitHasAnyMoveForbiddenCC(unitE) == false)
            {
                unitE.isBattleUnitMoveForbidden = false;
            }
        }

        public void RemoveBanish(BattleEntity unitE)
        {
            if (unitE.hasBattleUnitStatusBanish == false)
            {
                return;
            }

            unitE.RemoveBattleUnitStatusBanish();
            
            // Each sub-status instance recorded for the banish is destroyed before the list
            // component itself is removed.
            foreach (var subInstEid in unitE.battleUnitStatusBanishSubStatusInstEids.Value)
            {
                var subInstE = _currentBattleContext.GetEntityWithId(subInstEid);
                subInstE.isBattleDestroyed = true;
            }
            
            unitE.RemoveBattleUnitStatusBanishSubStatusInstEids();
        }

        public void RemoveAirborne(BattleEntity unitE)
        {
            if (unitE.hasBattleUnitStatusAirborne == false)
            {
                return;
            }

            unitE.RemoveBattleUnitStatusAirborne();
            
            // Steering is turned back on so normal movement resumes.
            unitE.isBattleDisableSteering = false;

            // Puts the unit back at the Y it was launched from and removes the launch data. Y
            // speed is zeroed in every case, so no leftover vertical motion carries on.
            if (unitE.hasAirborneAccel)
            {
                unitE.ReplacePosition(new Vector2(unitE.position.Value.X, unitE.airborneAccel.StartYPos));
                unitE.RemoveAirborneAccel();
            }
            
            unitE.ReplaceYAxisSpeed(0f);
        }

        public void RemoveDisarm(BattleEntity unitE)
        {
            if (unitE.hasBattleUnitStatusDisarm == false)
            {
                return;
            }

            unitE.RemoveBattleUnitStatusDisarm();

            if (IsBtlUnitHasAnyNormalAttackForbiddenCC(unitE) == false)
            {
                unitE.isBattleUnitNormalAttackForbidden = false;
            }
            
            if (IsBtlUnitHasAnySkillAttackForbiddenCC(unitE) == false)
            {
                unitE.ReplaceBattleUnitSkillAttackForbidden(false);
            }
        }

        public void RemoveSleep(BattleEntity unitE)
        {
            if (unitE.hasBattleUnitStatusSleep == false)
            {
                return;
            }

            unitE.RemoveBattleUnitStatusSleep();
            // The attack counter for sleep is reset so a later sleep starts counting from 0.
            unitE.ReplaceBattleUnitSleepAccumAtkCount(0);
        }

        public void RemoveShrink(BattleEntity unitE)
        {
            if (unitE.hasBattleUnitStatusShrink == false)
            {
                return;
            }

            unitE.RemoveBattleUnitStatusShrink();
            
            if (IsBtlUnitHasAnySkillAttackForbiddenCC(unitE) == false)
            {
                unitE.ReplaceBattleUnitSkillAttackForbidden(false);
            }

            // Shrink changes crit and defence stats, so those five stats are recomputed from
            // active-skill buffs once it is gone.
            UpdateStatByActiveSkillBuff(unitE, StatTypeEnum.CRIR);
            UpdateStatByActiveSkillBuff(unitE, StatTypeEnum.CRID);
            UpdateStatByActiveSkillBuff(unitE, StatTypeEnum.AD_DEF);
            UpdateStatByActiveSkillBuff(unitE, StatTypeEnum.AP_DEF);
            UpdateStatByActiveSkillBuff(unitE, StatTypeEnum.DefDmgPct);
        }

        public void RemoveEnlarge(BattleEntity unitE)
        {
            if (unitE.hasBattleUnitStatusEnlarge == false)
            {
                return;
            }

            unitE.RemoveBattleUnitStatusEnlarge();
            
            if (IsBtlUnitHasAnySkillAttackForbiddenCC(unitE) == false)
            {
                unitE.ReplaceBattleUnitSkillAttackForbidden(false);
            }
            
            // Enlarge affects the same five stats as shrink, so they are recomputed the same way
            // here.
            UpdateStatByActiveSkillBuff(unitE, StatTypeEnum.CRIR);
            UpdateStatByActiveSkillBuff(unitE, StatTypeEnum.CRID);
            UpdateStatByActiveSkillBuff(unitE, StatTypeEnum.AD_DEF);
            UpdateStatByActiveSkillBuff(unitE, StatTypeEnum.AP_DEF);
            UpdateStatByActiveSkillBuff(unitE, StatTypeEnum.DefDmgPct);
        }

        public void RemoveCharm(BattleEntity unitE)
        {
            if (unitE.hasBattleUnitStatusCharm == false)
            {
                return;
            }

            unitE.RemoveBattleUnitStatusCharm();
            
            // Charm locks the unit's aggro, so the lock is released before the charm's sub-status
            // instances are destroyed.
            UnlockAggro(unitE);
            
            foreach (var subInstEid in unitE.battleUnitStatusCharmSubStatusInstEids.Value)
            {
                var subInstE = _currentBattleContext.GetEntityWithId(subInstEid);
                subInstE.isBattleDestroyed = true;
            }
            
            unitE.RemoveBattleUnitStatusCharmSubStatusInstEids();
            
            if (IsBtlUnitHasAnySkillAttackForbiddenCC(unitE) == false)
            {
                unitE.ReplaceBattleUnitSkillAttackForbidden(false);
            }
        }

        public void RemovePuppet(BattleEntity unitE)
        {
            if (unitE.hasBattleUnitStatusPuppet == false)
            {
                return;
            }

            unitE.RemoveBattleUnitStatusPuppet();
            // Puppet keeps its own attack counter, which is reset to 0 before its aggro lock is
            // released.
            unitE.ReplaceBattleUnitPuppetAccumAtkCount(0);

            UnlockAggro(unitE);
            
            if (IsBtlUnitHasAnySkillAttackForbiddenCC(unitE) == false)
            {
                unitE.ReplaceBattleUnitSkillAttackForbidden(false);
            }
        }

        public void RemoveFear(BattleEntity unitE)
        {
            if (unitE.hasBattleUnitStatusFear == false)
            {
                return;
            }

            unitE.RemoveBattleUnitStatusFear();
            
            // Fear blocks both normal and skill attacks, so each flag is checked against the
            // statuses that are still left.
            if (IsBtlUnitHasAnyNormalAttackForbiddenCC(unitE) == false)
            {
                unitE.isBattleUnitNormalAttackForbidden = false;
            }
            
            if (IsBtlUnitHasAnySkillAttackForbiddenCC(unitE) == false)
            {
                unitE.ReplaceBattleUnitSkillAttackForbidden(false);
            }
        }

        public void RemoveTaunt(BattleEntity unitE)
        {
            if (unitE.hasBattleUnitStatusTaunt == false)
            {
                return;
            }

            unitE.RemoveBattleUnitStatusTaunt();
            
            if (IsBtlUnitHasAnySkillAttackForbiddenCC(unitE) == false)
            {
                unitE.ReplaceBattleUnitSkillAttackForbidden(false);
            }
        }

        public void RemoveSilence(BattleEntity unitE)
        {
            if (unitE.hasBattleUnitStatusSilence == false)
            {
                return;
            }

            unitE.RemoveBattleUnitStatusSilence();
            
            if (IsBtlUnitHasAnySkillAttackForbiddenCC(unitE) == false)
            {
                unitE.ReplaceBattleUnitSkillAttackForbidden(false);
            }
        }

        /// <summary>
        /// True when any of six hard statuses is present: stun, HILL stun, grabbed, banish,
        /// airborne or sleep.
        /// </summary>
        public bool IsBtlUnitDisabled(BattleEntity unitE)
        {
            return IsBtlUnitCCStunned(unitE) || IsBtlUnitCCHILLStunned(unitE) || IsBtlUnitCCGrabbed(unitE) ||
                   IsBtlUnitCCBanished(unitE) || IsBtlUnitCCAirborne(unitE) || IsBtlUnitCCSleep(unitE);
        }

        /// <summary>
        /// Counts each of 16 status components once. A unit that is stunned and silenced returns 2,
        /// however many sources applied those statuses.
        /// </summary>
        public int GetUnitTotalCCCount(BattleEntity unitE)
        {
            var count = 0;
            if (IsBtlUnitCCAirborne(unitE)) count++;
            if (IsBtlUnitCCBanished(unitE)) count++;
            if (IsBtlUnitCCCharm(unitE)) count++;
            if (IsBtlUnitCCCurse(unitE)) count++;
            if (IsBtlUnitCCDisarm(unitE)) count++;
            if (IsBtlUnitCCEnlarge(unitE)) count++;
            if (IsBtlUnitCCFear(unitE)) count++;
            if (IsBtlUnitCCGrabbed(unitE)) count++;
            if (IsBtlUnitCCPuppet(unitE)) count++;
            if (IsBtlUnitCCShackle(unitE)) count++;
            if (IsBtlUnitCCShrink(unitE)) count++;
            if (IsBtlUnitCCSilence(unitE)) count++;
            if (IsBtlUnitCCSleep(unitE)) count++;
            if (IsBtlUnitCCStunned(unitE)) count++;
            if (IsBtlUnitCCTaunt(unitE)) count++;
            if (IsBtlUnitCCHILLStunned(unitE)) count++;
            return count;
        }

        public bool IsBtlUnitCCStunned(BattleEntity unitE)
        {
            return unitE.hasBattleUnitStatusStun;
        }
        
        public bool IsBtlUnitCCHILLStunned(BattleEntity unitE)
        {
            return unitE.hasBattleUnitStatusHILLStun;
        }
        
        public bool IsBtlUnitCCGrabbed(BattleEntity unitE)
        {
            return unitE.hasBattleUnitStatusGrabbed;
        }
        
        public bool IsBtlUnitCCShackle(BattleEntity unitE)
        {
            return unitE.hasBattleUnitStatusShackle;
        }
        
        public bool IsBtlUnitCCBanished(BattleEntity unitE)
        {
            return unitE.hasBattleUnitStatusBanish;
        }
        
        public bool IsBtlUnitCCCurse(BattleEntity unitE)
        {
            return unitE.hasBattleUnitStatusCurse;
        }
        
        public bool IsBtlUnitCCAirborne(BattleEntity unitE)
        {
            return unitE.hasBattleUnitStatusAirborne;
        }
        
        public bool IsBtlUnitCCSleep(BattleEntity unitE)
        {
            return unitE.hasBattleUnitStatusSleep;
        }
        
        public bool IsBtlUnitCCDisarm(BattleEntity unitE)
        {
            return unitE.hasBattleUnitStatusDisarm;
        }
        
        public bool IsBtlUnitCCShrink(BattleEntity unitE)
        {
            return unitE.hasBattleUnitStatusShrink;
        }
        
        public bool IsBtlUnitCCEnlarge(BattleEntity unitE)
        {
            return unitE.hasBattleUnitStatusEnlarge;
        }
        
        public bool IsBtlUnitCCCharm(BattleEntity unitE)
        {
            return unitE.hasBattleUnitStatusCharm;
        }
        
        public bool IsBtlUnitCCPuppet(BattleEntity unitE)
        {
            return unitE.hasBattleUnitStatusPuppet;
        }
        
        public bool IsBtlUnitCCFear(BattleEntity unitE)
        {
            return unitE.hasBattleUnitStatusFear;
        }
        
        public bool IsBtlUnitCCTaunt(BattleEntity unitE)
        {
            return unitE.hasBattleUnitStatusTaunt;
        }
        
        public bool IsBtlUnitCCSilence(BattleEntity unitE)
        {
            return unitE.hasBattleUnitStatusSilence;
        }

        public bool IsBtlUnitMoveForbidden(BattleEntity unitE)
        {
            return unitE.isBattleUnitMoveForbidden;
        }
        
        public bool IsBtlUnitNormalAttackForbidden(BattleEntity unitE)
        {
            return unitE.isBattleUnitNormalAttackForbidden;
        }
        
        /// <summary>
        /// A missing component counts as not forbidden. The stored boolean matters only when the
        /// component exists.
        /// </summary>
        public bool IsBtlUnitSkillAttackForbidden(BattleEntity unitE)
        {
            return unitE.hasBattleUnitSkillAttackForbidden && unitE.battleUnitSkillAttackForbidden.Value;
        }
        
        /// <summary>
        /// Shackle is the only status that counts as a move-forbidding CC.
        /// </summary>
        public bool IsBtlUnitHasAnyMoveForbiddenCC(BattleEntity unitE)
        {
            return IsBtlUnitCCShackle(unitE);
        }
        
        /// <summary>
        /// Eight statuses count as skill-attack forbidding; shackle, stun, sleep and curse are not
        /// among them.
        /// </summary>
        public bool IsBtlUnitHasAnySkillAttackForbiddenCC(BattleEntity unitE)
        {
            return IsBtlUnitCCDisarm(unitE) || IsBtlUnitCCShrink(unitE) || IsBtlUnitCCEnlarge(unitE) ||
                   IsBtlUnitCCCharm(unitE) || IsBtlUnitCCPuppet(unitE) || IsBtlUnitCCFear(unitE) ||
                   IsBtlUnitCCSilence(unitE) || IsBtlUnitCCTaunt(unitE);
        }
        
        public bool IsBtlUnitHasAnyNormalAttackForbiddenCC(BattleEntity unitE)
        {
            return IsBtlUnitCCDisarm(unitE) || IsBtlUnitCCFear(unitE);
        }

        /// <summary>
        /// Checks full immunity first, then static boss immunity, which covers every CC type except
        /// PUSH. After that it sums the chance of every passive immunity that matches the CC type.
        /// </summary>
        public bool IsBtlUnitImmuneToCC(BattleEntity unitE, CCType ccType)
        {
            if (IsBtlUnitImmuneToAllCC(unitE))
            {
                return true;
            }
            
            if (unitE.isBattleUnitStatusStaticImmuneForBoss && ccType != CCType.PUSH)
            {
                return true;
            }

            var passiveEs = GetPsvEffInstEsForUnit(unitE);
            var battleName = _currentBattleContext.battleName.Value;
            // The query is lazy, so it is evaluated again by both Any and Sum below.
            var immuneEsForCCType = passiveEs.Where(e =>
                e.battleUnitPassiveEffectImmuneTo.ImmuneTo == GetImmuneTypeByCCType(ccType));

            if (immuneEsForCCType.Any())
            {
                // Two matching passives at 30 and 20 give a single roll at 50.
                return ApplyImmuneToCCTypeChance(immuneEsForCCType.Sum(e => e.battleUnitPassiveEffectImmuneTo.ChancePct));
            }

            return false;
        }
        
        public bool IsBtlUnitImmuneToDotDmg(BattleEntity unitE, ActiveSkillEffectType dotDmgType)
        {
            // Only the three DoT damage types can be resisted; any other effect type returns false
            // without checking passives.
            if (dotDmgType != ActiveSkillEffectType.DOT_DMG && dotDmgType != ActiveSkillEffectType.DOT_DMG_BURN && dotDmgType != ActiveSkillEffectType.DOT_DMG_POISON)
            {
                return false;
            }

            var passiveEs = GetPsvEffInstEsForUnit(unitE);
            var battleName = _currentBattleContext.battleName.Value;
            var immuneEsForCCType = passiveEs.Where(e =>
                e.battleUnitPassiveEffectImmuneTo.ImmuneTo == ImmuneType.Dot);

            if (immuneEsForCCType.Any())
            {
                // Matching Dot immunities are summed and rolled once, as in IsBtlUnitImmuneToCC.
                return ApplyImmuneToCCTypeChance(immuneEsForCCType.Sum(e => e.battleUnitPassiveEffectImmuneTo.ChancePct));
            }

            return false;
        }

        /// <summary>
        /// A unit counts as a protector whenever GetProtector returns a non-null entity for it.
        /// </summary>
        public bool IsBtlUnitProtector(BattleEntity unitE)
        {
            return GetProtector(unitE) != null;
        }

        /// <summary>
        /// A CC type with no entry in the map gives NULL_VAL instead of throwing.
        /// </summary>
        private ImmuneType GetImmuneTypeByCCType(CCType ccType)
        {
            if (_dicCCTypeToImmuneType.ContainsKey(ccType))
            {
                return _dicCCTypeToImmuneType[ccType];
            }

            return ImmuneType.NULL_VAL;
        }
    }
}
