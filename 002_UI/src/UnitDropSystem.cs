/*
 * Each frame, counts down the queued unit drops on every dropper entity. For each drop whose delay
 * has run out, it creates the unit for the dropper's team, places it near the drop target and
 * carries over state from its deck entry. The drop list and the delay list run in parallel, so
 * entry i of one belongs with entry i of the other. Completed drops are then removed from both
 * lists, and the dropper component is replaced so listeners see the change. Nothing runs once the
 * battle context is ready to deactivate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;

public class UnitDropSystem : IExecuteSystem {
    private readonly BattleContext _battleContext;
    private readonly BattleManagerContext _battleManagerContext;

    private IGroup<BattleEntity> _spawners;
    private IGroup<BattleEntity> _unitDroppers;

    public UnitDropSystem(BattleContext battleContext) {
        _battleContext = battleContext;
        _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);

        _spawners = _battleContext.GetGroup(BattleMatcher.BattleUnitSpawner);
        _unitDroppers = _battleContext.GetGroup(BattleMatcher.BattleUnitDropper);
    }

    public void Execute() {
        if (_battleContext.isReadyToDeactivate) {
            return;
        }

        // The frame's delta time comes from the battle-manager context of the same battle.
        var deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

        foreach (var unitDropperE in _unitDroppers) {
            if (unitDropperE.battleUnitDropper.UnitDropList.Any()) {
                // A spawner on the dropper's team is required; First throws when none matches.
                var spawnerE = _spawners.AsEnumerable().First(e => e.battleTeam.Value == unitDropperE.battleTeam.Value);

                var listCount = unitDropperE.battleUnitDropper.UnitDropList.Count;
                List<Battle.UnitDropData> dropCompleteList = new List<Battle.UnitDropData>();
                var dropList = unitDropperE.battleUnitDropper.UnitDropList;
                var delayList = unitDropperE.battleUnitDropper.UnitDropDelay;
                for (int i = 0; i < listCount; i++) {
                    // Delays are reduced in place, inside the component's own list.
                    delayList[i] -= deltaTime;
                    if (delayList[i] <= 0) {
                        var dropData = dropList[i];
                        var dropWorldGDUnitE = Contexts.World.GetEntityWithId(dropData.WorldEid);
                        var droppedUnitE = unitDropperE.battleTeam.Value == GameEnums.TeamType.User ? Contexts.Meta.EntityService.CreateUserUnit(_battleContext, dropWorldGDUnitE.worldGDUnit.GDUnit.id_s, default, dropWorldGDUnitE) : Contexts.Meta.EntityService.CreateEnemyUnit(_battleContext, dropWorldGDUnitE.worldGDUnit.GDUnit.id_s, default, false, dropWorldGDUnitE);
                        droppedUnitE.isBattleUnitCreatedFromOutField = true;

                        // Dropped units lose the initial move-speed boost, and so does their DOPE
                        // sub-unit when it has one.
                        if (droppedUnitE.hasBattleUnitInitialMoveSpeedBoost) {
                            droppedUnitE.RemoveBattleUnitInitialMoveSpeedBoost();
                            if (droppedUnitE.hasBattleSubUnitDOPEEid) {
                                var dopeSubUnitE = _battleContext.GetEntityWithId(droppedUnitE.battleSubUnitDOPEEid.Value);
                                if (dopeSubUnitE.hasBattleUnitInitialMoveSpeedBoost) {
                                    dopeSubUnitE.RemoveBattleUnitInitialMoveSpeedBoost();
                                }
                            }
                        }

                        // The offset stays 0 when the drop target no longer exists, so the unit
                        // lands at the target's last position.
                        float distCorrected = 0f;

                        var shieldTargetUnitE = _battleContext.GetEntityWithId(dropData.DropTargetUnitEid);
                        if (shieldTargetUnitE is not null) {
                            // An in-combat target adds its radius. For example, if the distance
                            // correction returns 2 and the attack range is 6, the offset is (2 +
                            // 6) × 0.75 = 6.
                            float shieldTargetOffset = !_battleContext.LogicService.IsBtlUnitInCombat(shieldTargetUnitE) ? 0f : shieldTargetUnitE.battleUnitPropertyRadius.Value;
                            distCorrected = _battleContext.LogicService.ApplyUnitDistCorrection(0.1f + shieldTargetOffset);
                            distCorrected += droppedUnitE.battleFinalStatAtkRange.Value;
                            distCorrected *= 0.75f;
                        }

                        // User drops land behind the target on X but never past their spawner, and
                        // enemy drops mirror this. For example, a user drop with target X 20,
                        // offset 6 and spawner X 0 gives max(14, 0) = 14.
                        var spawnX = unitDropperE.battleTeam.Value == GameEnums.TeamType.User ? Math.Max(dropData.DropTargetLastPos.X - distCorrected, spawnerE.position.Value.X) : Math.Min(dropData.DropTargetLastPos.X + distCorrected, spawnerE.position.Value.X);
                        var spawnPos = new System.Numerics.Vector2(spawnX, dropData.DropTargetLastPos.Y);

                        droppedUnitE.ReplacePosition(spawnPos);
                        droppedUnitE.isBattleUnitDropped = true;

                        if (droppedUnitE.hasBattleSubUnitDOPEEid) {
                            var subUnitE = _battleContext.GetEntityWithId(droppedUnitE.battleSubUnitDOPEEid.Value);
                            // The sub-unit is placed 1 further back and 0.5 lower, with the same
                            // clamp to the spawner.
                            var subSpawnX = unitDropperE.battleTeam.Value == GameEnums.TeamType.User ? Math.Max(spawnPos.X - 1f, spawnerE.position.Value.X) : Math.Min(spawnPos.X + 1f, spawnerE.position.Value.X);
                            subUnitE.ReplacePosition(new System.Numerics.Vector2(subSpawnX, spawnPos.Y - 0.5f));
                        }

                        float deckJoinBonusRate = Contexts.GetConstant<float>("DECK_JOIN_SKILL_BONUS_RATE");
                        // Every dropped unit gets the deck-join skill bonus rate from the
                        // constants.
                        droppedUnitE.AddBattleUnitDeckSkillBonus(deckJoinBonusRate);

                        // The deck entry is keyed by the world unit's id. It passes on any pending
                        // skill cooldown, which is removed from the deck, and any saved HP. When
                        // HP is passed on, the attack delay timer is also set to 0.
                        var battleDeckUnitE = _battleContext.GetEntityWithBattleDeckUnit(dropWorldGDUnitE.id.Value);
                        if (battleDeckUnitE is not null) {
                            if (battleDeckUnitE.hasBattleDeckTimerSkillCooltime) {
                                droppedUnitE.ReplaceBattleActiveSkillCooltime(battleDeckUnitE.battleDeckTimerSkillCooltime.Value);
                                battleDeckUnitE.RemoveBattleDeckTimerSkillCooltime();
                            }

                            if (battleDeckUnitE.hasBattleDeckUnitHP) {
                                droppedUnitE.ReplaceBattleCurHP(battleDeckUnitE.battleDeckUnitHP.Value);
                                droppedUnitE.ReplaceBattleTimerUnitAtkDelay(0f);
                            }

                            _battleContext.LogicService.CopyTriggerDataFromDeckToUnit(battleDeckUnitE, droppedUnitE);
                        }

                        dropCompleteList.Add(dropData);
                    }
                }

                // Removal waits until after the loop so that indices stay paired with the delay
                // list while it is walked.
                foreach (var v in dropCompleteList) {
                    dropList.Remove(v);
                }

                // Each expired delay added exactly one drop to dropCompleteList, so removing all
                // expired delays keeps both lists the same length.
                delayList.RemoveAll((delay) => delay <= 0);

                if (dropCompleteList.Any()) {
                    // The component is replaced only when something dropped, so listeners are not
                    // notified on frames where only the countdown moved.
                    unitDropperE.ReplaceBattleUnitDropper(dropList, delayList);
                }
            }
        }
    }
}
