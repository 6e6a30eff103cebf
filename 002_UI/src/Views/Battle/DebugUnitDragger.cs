/*
 * Lets a tester grab and change the battle unit this component sits on, using the mouse and
 * keyboard during play. Awake caches both battle cameras, the unit's EntityLinkerComp and any
 * in-game debug log manager. Each Update picks whichever camera the battle root is using, runs a
 * right-button drag that rewrites the entity's position, and, while the log window is not open,
 * turns one key press into one debug action. Actions either write the unit's components directly
 * or create a new entity carrying a proxy component (CC, damage, heal, push). IsMouseOnUnit gates
 * every action, so only the unit under the cursor is affected even when many units carry this
 * component.
 */
using System;
using System.Linq;
using UnityEngine;
using Utilities;
using GameData.JsonObject;
using FENVOLIA.Helper;
using Views.Config;
using Battle;
using CodeStage.AntiCheat.ObscuredTypes;

namespace Views.Battle
{
    public class DebugUnitDragger : MonoBehaviour
    {
        /// <summary>
        /// True from a right-button press over this unit until the right button is released; while
        /// it stays true the unit follows the cursor every frame, even after the cursor leaves the
        /// unit's collider.
        /// </summary>
        bool _selected;

        /// <summary>
        /// The idle and entry cameras are both cached because Update chooses between them every
        /// frame from the battle root's flag, so switching cameras mid-battle needs no re-caching.
        /// </summary>
        Camera _idleBattleCam;
        Camera _entryBattleCam;
        /// <summary>
        /// Taken from the same GameObject; GetEntity gives this unit's battle entity and BtlCtx
        /// gives the context used to create proxy entities, look up entities and reach
        /// LogicService.
        /// </summary>
        EntityLinkerComp _entityLinkerComp;
        /// <summary>
        /// Null when the scene has no DebugLogManager; Update treats a missing or inactive manager
        /// the same as a closed log window, so keys still work.
        /// </summary>
        IngameDebugConsole.DebugLogManager _debugLogManager;

        /// <summary>
        /// Runs once, so a DebugLogManager that appears later in the scene is never picked up, and
        /// the cameras are the ones the battle root returned at that moment.
        /// </summary>
        void Awake() {
            var battleRoot = FF.GameInst.BattleRoot;
            _idleBattleCam = battleRoot.GetIdleBattleCamera();
            _entryBattleCam = battleRoot.GetEntryBattleCamera();
            _entityLinkerComp = GetComponent<EntityLinkerComp>();
            _debugLogManager = FindObjectOfType<IngameDebugConsole.DebugLogManager>();
        }
    
        /// <summary>
        /// Drag handling runs before the key chain, so a unit can be moved and hit by a key in the
        /// same frame.
        /// </summary>
        void Update() {
            // 유닛 드래그 이동.
        
            var currentCam = FF.GameInst.BattleRoot.IsCurrentUsingIdleBattleCam ? _idleBattleCam : _entryBattleCam;
        
            if (_selected) {
                // Releasing ends the drag without a last position update, so the unit stays where
                // the previous frame put it.
                if (Input.GetMouseButtonUp(1)) _selected = false;
                else {
                    // The mouse's z is dropped here; the Vector2 becomes a Vector3 with z of 0
                    // when passed to ScreenToWorldPoint.
                    Vector2 currentMousePosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                    Vector3 currentMousePositionInMap = currentCam.ScreenToWorldPoint(currentMousePosition);
                    // InverseTransformPoint gives the cursor relative to the camera; adding the
                    // camera's localPosition below turns that into a point in the camera's parent
                    // space when the camera has no rotation or scale, e.g. camera local x 5 and
                    // cursor 2 units right of its centre gives x 7.
                    Vector3 localPosition = currentCam.transform.InverseTransformPoint(currentMousePositionInMap);
                    Vector2 posResult = new Vector2(currentCam.transform.localPosition.x + localPosition.x, currentCam.transform.localPosition.y + localPosition.y);
                    // Only the entity's Position component is replaced; the result has just x and
                    // y, converted with ToSystemVector into the system vector type the entity
                    // uses.
                    _entityLinkerComp.GetEntity().ReplacePosition(posResult.ToSystemVector());
                }
            }
            else {
                // A press counts only when the raycast lands on this unit's own collider, so
                // right-clicking empty ground or another unit never starts a drag here.
                if (Input.GetMouseButtonDown(1) && IsMouseOnUnit(currentCam)) {
                    _selected = true;
                }
            }

            // 로그 팝업이 없는 경우에만 동작.
            if(!_debugLogManager || !_debugLogManager.gameObject.activeSelf || !_debugLogManager.IsLogWindowOpened()) {
                // 디버그 데미지 HP 0으로 설정.
                if (Input.GetKeyDown(KeyCode.K)) {
                    // The key branches form one else-if chain, so at most one action runs per
                    // frame, and the earliest key in the chain wins when several go down together.
                    // Shift+K sends damage through a proxy; plain K writes HP directly.
                    if (IsMouseOnUnit(currentCam)) {
                        if(Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)) {
                            // Shift sends a proxy damage request with two 999999999 amounts tagged
                            // "TEST" from the Enemy team against this unit's id, so it goes
                            // through the damage logic rather than a direct HP write.
                            _entityLinkerComp.BtlCtx.LogicService.CreateBattleProxyDamage(999999999L, 999999999L, "TEST", GameEnums.TeamType.Enemy, _entityLinkerComp.GetEntity().id.Value, false);
                        }
                        else {
                            // Setting current HP to 0 skips all damage logic; whatever reacts to
                            // an HP of 0 decides what happens next.
                            _entityLinkerComp.GetEntity().ReplaceBattleCurHP(0);
                        }
                    }
                }
                // 테스트용 액티브 효과(버프) 적용
                else if (Input.GetKeyDown(KeyCode.N)) {
                    if (IsMouseOnUnit(currentCam)) {
                        // Looks the entity up in the context by its own id, giving the same unit
                        // the linker returns.
                        var unitE = _entityLinkerComp.BtlCtx.GetEntityWithId(_entityLinkerComp.GetEntity().id.Value);
                        // The fake caster is on the unit's own team, or with Shift held on the
                        // opposite team as LogicService reports, and uses fixed unit game data
                        // from Contexts.GameData.
                        var casterData = new AttackerInfoComponent() {
                            Team = (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)) ? _entityLinkerComp.BtlCtx.LogicService.GetOppositeTeam(unitE.battleTeam.Value) : unitE.battleTeam.Value,
                            GDUnit = Contexts.GameData.GetUnit("SHIRLEY_CLASSIC")
                        };
                        // Applies every ID listed in the ActiveEffectTestSO asset in list order;
                        // an empty list does nothing.
                        foreach(string atvEffID in ActiveEffectTestSO.GetStatic().testActiveEffectSetIDs) {
                            _entityLinkerComp.BtlCtx.LogicService.ActivateActiveSkillBuffs(atvEffID, casterData, unitE, null, -1, 0);
                        }
                    }
                }
                // 액티브 쿨타임 초기화
                else if (Input.GetKeyDown(KeyCode.R)) {
                    if (IsMouseOnUnit(currentCam)) {
                        // Sets the active skill cooltime component straight to 0.
                        _entityLinkerComp.BtlCtx.GetEntityWithId(_entityLinkerComp.GetEntity().id.Value).ReplaceBattleActiveSkillCooltime(0);
                    }
                }
                else if (Input.GetKeyDown(KeyCode.S)) {
                    if (IsMouseOnUnit(currentCam)) {
                        // CCs are requested by creating a fresh entity carrying a BattleProxyCC
                        // with the target id, the CC type and a duration of 30.
                        var e = _entityLinkerComp.BtlCtx.CreateEntity();
                        e.AddBattleProxyCC(_entityLinkerComp.GetEntity().id.Value, GameEnums.CCType.STUN, 30f);
                    }
                }
                else if (Input.GetKeyDown(KeyCode.U)) {
                    if (IsMouseOnUnit(currentCam)) {
                        var e = _entityLinkerComp.BtlCtx.CreateEntity();
                        var unitE = _entityLinkerComp.GetEntity();
                        e.AddBattleProxyCC(_entityLinkerComp.GetEntity().id.Value, GameEnums.CCType.CURSE, 30f);
                        // The curse proxy also carries AD, AP and the two rate values from this
                        // same unit, so the unit acts as the caster of its own curse.
                        e.AddBattleProxyCurseCastUnitData(unitE.battleFinalStatAD.Value, unitE.battleFinalStatAP.Value, unitE.battleGDUnit.GDUnit.ad_rate_s, unitE.battleGDUnit.GDUnit.ap_rate_s);
                    }
                }
                else if (Input.GetKeyDown(KeyCode.B)) {
                    if (IsMouseOnUnit(currentCam)) {
                        var e = _entityLinkerComp.BtlCtx.CreateEntity();
                        e.AddBattleProxyCC(_entityLinkerComp.GetEntity().id.Value, GameEnums.CCType.IGNORE_DEFENCE, 30f);
                    }
                }
                else if (Input.GetKeyDown(KeyCode.E)) {
                    if (IsMouseOnUnit(currentCam)) {
                        var e = _entityLinkerComp.BtlCtx.CreateEntity();
                        // Invincibility gets a duration of 1, far shorter than the 30 the other
                        // CCs in this chain use.
                        e.AddBattleProxyCC(_entityLinkerComp.GetEntity().id.Value, GameEnums.CCType.INVINCIBLE, 1f);
                    }
                }
                else if (Input.GetKeyDown(KeyCode.Alpha1)) {
                    if (IsMouseOnUnit(currentCam)) {
                        // With Shift this toggles a flag on the unit instead of sending a CC, and
                        // the log line reports the new state; pressing again restores the previous
                        // state.
                        if(Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)) {
                            var unitE = _entityLinkerComp.GetEntity();
                            unitE.isBattleTestUnitFreezeNormalAttack = !unitE.isBattleTestUnitFreezeNormalAttack;
                            if(unitE.isBattleTestUnitFreezeNormalAttack) Debug.Log($"[테스트] 유닛({unitE.battleGDUnit.GDUnit.id_s}) 의 일반 공격이 중지됩니다.");
                            else Debug.Log($"[테스트] 유닛({unitE.battleGDUnit.GDUnit.id_s}) 의 일반 공격이 재개됩니다.");
                        }
                        else {
                            // Without Shift, attacks are stopped through a STOP_ATTACK CC of
                            // duration 30 rather than the flag.
                            var e = _entityLinkerComp.BtlCtx.CreateEntity();
                            e.AddBattleProxyCC(_entityLinkerComp.GetEntity().id.Value, GameEnums.CCType.STOP_ATTACK, 30f);
                        }
                    }
                }
                else if (Input.GetKeyDown(KeyCode.Alpha2)) {
                    if (IsMouseOnUnit(currentCam)) {
                        if(Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)) {
                            var unitE = _entityLinkerComp.GetEntity();
                            // Same Shift toggle pattern as Alpha1, here for the active skill
                            // freeze flag.
                            unitE.isBattleTestUnitFreezeSkillAttack = !unitE.isBattleTestUnitFreezeSkillAttack;
                            if(unitE.isBattleTestUnitFreezeSkillAttack) Debug.Log($"[테스트] 유닛({unitE.battleGDUnit.GDUnit.id_s}) 의 액티브 스킬이 중지됩니다.");
                            else Debug.Log($"[테스트] 유닛({unitE.battleGDUnit.GDUnit.id_s}) 의 액티브 스킬이 재개됩니다.");
                        }
                        else {
                            // Without Shift, the skill is stopped through a STOP_SKILL CC of
                            // duration 30.
                            var e = _entityLinkerComp.BtlCtx.CreateEntity();
                            e.AddBattleProxyCC(_entityLinkerComp.GetEntity().id.Value, GameEnums.CCType.STOP_SKILL, 30f);
                        }
                    }
                }
                else if (Input.GetKeyDown(KeyCode.Alpha3)) {
                    if (IsMouseOnUnit(currentCam)) {
                        if(Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)) {
                            var unitE = _entityLinkerComp.GetEntity();
                            // Same Shift toggle pattern, here for the movement freeze flag.
                            unitE.isBattleTestUnitFreezeMove = !unitE.isBattleTestUnitFreezeMove;
                            if(unitE.isBattleTestUnitFreezeMove) Debug.Log($"[테스트] 유닛({unitE.battleGDUnit.GDUnit.id_s}) 의 이동이 중지됩니다.");
                            else Debug.Log($"[테스트] 유닛({unitE.battleGDUnit.GDUnit.id_s}) 의 이동이 재개됩니다.");
                        }
                        else {
                            // Without Shift, movement is blocked through an IMMOBILE CC of
                            // duration 30.
                            var e = _entityLinkerComp.BtlCtx.CreateEntity();
                            e.AddBattleProxyCC(_entityLinkerComp.GetEntity().id.Value, GameEnums.CCType.IMMOBILE, 30f);
                        }
                    }
                }
                else if (Input.GetKeyDown(KeyCode.Alpha4)) {
                    if (IsMouseOnUnit(currentCam)) {
                        var e = _entityLinkerComp.BtlCtx.CreateEntity();
                        e.AddBattleProxyCC(_entityLinkerComp.GetEntity().id.Value, GameEnums.CCType.DISEASE, 30f);
                    }
                }
                else if (Input.GetKeyDown(KeyCode.Alpha5)) {
                    if (IsMouseOnUnit(currentCam)) {
                        var e = _entityLinkerComp.BtlCtx.CreateEntity();
                        e.AddBattleProxyCC(_entityLinkerComp.GetEntity().id.Value, GameEnums.CCType.FEAR, 30f);
                    }
                }
                else if (Input.GetKeyDown(KeyCode.Alpha6)) {
                    if (IsMouseOnUnit(currentCam)) {
                        var e = _entityLinkerComp.BtlCtx.CreateEntity();
                        e.AddBattleProxyCC(_entityLinkerComp.GetEntity().id.Value, GameEnums.CCType.REVERSAL, 30f);
                    }
                }
                else if (Input.GetKeyDown(KeyCode.Alpha7)) {
                    if (IsMouseOnUnit(currentCam)) {
                        var unitE = _entityLinkerComp.BtlCtx.GetEntityWithId(_entityLinkerComp.GetEntity().id.Value);
                        // The exception target is the first unit in the BattleUnit group on a
                        // different team that LogicService reports as in combat; which one comes
                        // first depends on the group's enumeration order.
                        var excludeTargetE = _entityLinkerComp.BtlCtx.GetGroup(BattleMatcher.BattleUnit).AsEnumerable().FirstOrDefault(e =>
                            e.battleTeam.Value != unitE.battleTeam.Value && _entityLinkerComp.BtlCtx.LogicService.IsBtlUnitInCombat(e));
                
                        // With no such enemy, no proxy is created, so the key silently does
                        // nothing.
                        if(excludeTargetE != null) {
                            var exE = _entityLinkerComp.BtlCtx.CreateEntity();
                            exE.AddBattleProxyCC(_entityLinkerComp.GetEntity().id.Value, GameEnums.CCType.REVERSAL_EXCEPT_ONE, 30f);
                            // The excluded unit's id is attached to the proxy entity as a second
                            // component next to the CC.
                            exE.AddBattleProxyCCCastUnitEid(excludeTargetE.id.Value);
                        }
                    }
                }
                else if (Input.GetKeyDown(KeyCode.Alpha8)) {
                    if (IsMouseOnUnit(currentCam)) {
                        var e = _entityLinkerComp.BtlCtx.CreateEntity();
                        e.AddBattleProxyCC(_entityLinkerComp.GetEntity().id.Value, GameEnums.CCType.TAUNT, 30f);
                    }
                }
                else if (Input.GetKeyDown(KeyCode.Alpha9)) {
                    if (IsMouseOnUnit(currentCam)) {
                        var e = _entityLinkerComp.BtlCtx.CreateEntity();
                        var unitE = _entityLinkerComp.GetEntity();
                        // Push direction follows the unit's facing: facing RIGHT gives +20, any
                        // other facing gives -20, with 0.1 as the other argument.
                        e.AddBattleProxyPush(_entityLinkerComp.GetEntity().id.Value, 0.1f, unitE.battleFaceDir.Value == GameEnums.DirX.RIGHT ? 20f : -20f);
                    }
                }
                else if (Input.GetKeyDown(KeyCode.Minus)) {
                    if (IsMouseOnUnit(currentCam)) {
                        var unitE = _entityLinkerComp.BtlCtx.GetEntityWithId(_entityLinkerComp.GetEntity().id.Value);
                        // Same exception-target search as Alpha7, used here for the sleep variant.
                        var excludeTargetE = _entityLinkerComp.BtlCtx.GetGroup(BattleMatcher.BattleUnit).AsEnumerable().FirstOrDefault(e =>
                            e.battleTeam.Value != unitE.battleTeam.Value && _entityLinkerComp.BtlCtx.LogicService.IsBtlUnitInCombat(e));
                
                        if(excludeTargetE != null) {
                            var exE = _entityLinkerComp.BtlCtx.CreateEntity();
                            exE.AddBattleProxyCC(_entityLinkerComp.GetEntity().id.Value, GameEnums.CCType.SLEEP_EXCEPT_ONE, 30f);
                            // As with Alpha7, the chosen enemy's id rides on the proxy as a second
                            // component.
                            exE.AddBattleProxyCCCastUnitEid(excludeTargetE.id.Value);
                        }
                    }
                }
                else if (Input.GetKeyDown(KeyCode.Equals)) {
                    if (IsMouseOnUnit(currentCam)) {
                        var e = _entityLinkerComp.BtlCtx.CreateEntity();
                        // Another 30-duration CC on the unit under the cursor, here UNTOUCHABLE.
                        e.AddBattleProxyCC(_entityLinkerComp.GetEntity().id.Value, GameEnums.CCType.UNTOUCHABLE, 30f);
                    }
                }
                else if (Input.GetKeyDown(KeyCode.Backspace)) {
                    if (IsMouseOnUnit(currentCam)) {
                        // Clears all CCs first, then dispels, then runs recovery, all through
                        // LogicService on the same entity.
                        _entityLinkerComp.BtlCtx.LogicService.RemoveAllCCs(_entityLinkerComp.GetEntity());
                        _entityLinkerComp.BtlCtx.LogicService.DispelUnit(_entityLinkerComp.GetEntity(), false);
                        _entityLinkerComp.BtlCtx.LogicService.RecoveryUnit(_entityLinkerComp.GetEntity());
                    }
                }
                else if (Input.GetKeyDown(KeyCode.Alpha0)) {
                    if (IsMouseOnUnit(currentCam)) {
                        // Shows a visual effect on the unit's view only; no battle entity is
                        // touched.
                        var unitView = GetComponent<BattleUnitView>();
                        var fxKey = ActiveEffectTestSO.GetStatic().effID.ToString();
                        // The effect key is the asset's effID as text with a "BE/" prefix, and it
                        // is passed as both arguments.
                        var fxLabelKey = $"BE/{fxKey}";
                        unitView.AddBodyEffect(fxLabelKey, fxLabelKey);
                    }
                }
                // 즌멸 테스트.
                else if (Input.GetKeyDown(KeyCode.O)) {
                    if (IsMouseOnUnit(currentCam)) {
                        var unitE = _entityLinkerComp.GetEntity();
                        // Kills every other unit on the clicked unit's team while sparing portals
                        // and the clicked unit itself; ToList snapshots the matches so the HP
                        // writes happen after the group enumeration ends.
                        _entityLinkerComp.BtlCtx.GetGroup(BattleMatcher.BattleUnit).AsEnumerable().Where(e =>
                            e.battleTeam.Value == unitE.battleTeam.Value && 
                            e.id.Value != unitE.id.Value && 
                            !e.isBattlePortal
                        ).ToList().ForEach(e => e.ReplaceBattleCurHP(0));
                    }
                }
                // 디버그 유닛 방어 수치 최대로 설정.
                else if (Input.GetKeyDown(KeyCode.I)) {
                    if (IsMouseOnUnit(currentCam)) {
                
                        var unitE = _entityLinkerComp.GetEntity();
                        // Both defence stats are replaced with 100000000 directly.
                        unitE.ReplaceBattleFinalStatADDef(100000000);
                        unitE.ReplaceBattleFinalStatAPDef(100000000);
                    }
                }
                // 디버그 유닛 회피 수치 최대로 설정.
                else if (Input.GetKeyDown(KeyCode.T)) {
                    if (IsMouseOnUnit(currentCam)) {
                
                        var unitE = _entityLinkerComp.GetEntity();
                        // Both dodge stats are set to 100.
                        unitE.ReplaceBattleFinalStatADDod(100);
                        unitE.ReplaceBattleFinalStatAPDod(100);
                    }
                }
                // 디버그 유닛 회피 수치 10으로 설정.
                else if (Input.GetKeyDown(KeyCode.Y)) {
                    if (IsMouseOnUnit(currentCam)) {
                
                        var unitE = _entityLinkerComp.GetEntity();
                        // Both dodge stats are set to 10, a quick way back from the 100 set by T.
                        unitE.ReplaceBattleFinalStatADDod(10);
                        unitE.ReplaceBattleFinalStatAPDod(10);
                    }
                }
                // 회복 디버그.
                else if (Input.GetKeyDown(KeyCode.H)) {
                    if (IsMouseOnUnit(currentCam)) {
                        var unitE = _entityLinkerComp.GetEntity();
                        // Heals by creating a proxy entity with an amount of 100, the target id
                        // and an empty string, rather than writing HP.
                        var helE = _entityLinkerComp.BtlCtx.CreateEntity();
                        var healVal = 100;
                        helE.AddBattleProxyHeal(healVal, unitE.id.Value, "");
                    }
                }
                // 공격 속도 1/10 감소(사실상 증가) 디버그
                else if (Input.GetKeyDown(KeyCode.Semicolon)) {
                    if (IsMouseOnUnit(currentCam)) {
                        var unitE = _entityLinkerComp.GetEntity();
                        if(Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)) {
                            // Shift adjusts skill cooltime and plain press adjusts attack delay,
                            // each by one tenth of the unit's base game-data value, e.g. base
                            // delay 1.5 adds 0.15 per press.
                            var cooltimeDiff = (float)unitE.battleGDUnit.GDUnit.skillCooltime_s / 10f;
                            var cooltimeResult = unitE.battleFinalStatCooltime.Value + cooltimeDiff;
                            unitE.ReplaceBattleFinalStatCooltime(cooltimeResult);
                        }
                        else {
                            // Raising the delay slows attacks: a current delay of 1.5 with base
                            // 1.5 becomes 1.65.
                            var atkDelayDiff = (float)unitE.battleGDUnit.GDUnit.atkDelay_s / 10f;
                            var cooltimeResult = unitE.battleFinalStatAtkDelay.Value + atkDelayDiff;
                            unitE.ReplaceBattleFinalStatAtkDelay(cooltimeResult);
                        }

                    }
                }
                // 공격 속도 1/10 증가(사실상 감소) 디버그
                else if (Input.GetKeyDown(KeyCode.Quote)) {
                    if (IsMouseOnUnit(currentCam)) {
                        var unitE = _entityLinkerComp.GetEntity();
                        if(Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)) {
                            var cooltimeDiff = (float)unitE.battleGDUnit.GDUnit.skillCooltime_s / 10f;
                            // Lowers by one tenth of the base value but never below 0.1, e.g.
                            // current 0.15 minus 0.15 gives 0, clamped to 0.1.
                            var cooltimeResult = Math.Max(0.1f, unitE.battleFinalStatCooltime.Value - cooltimeDiff);
                            unitE.ReplaceBattleFinalStatCooltime(cooltimeResult);
                        }
                        else {
                            var atkDelayDiff = (float)unitE.battleGDUnit.GDUnit.atkDelay_s / 10f;
                            // Same floor of 0.1 applies to attack delay so repeated presses cannot
                            // reach zero or go negative.
                            var cooltimeResult = Math.Max(0.1f, unitE.battleFinalStatAtkDelay.Value - atkDelayDiff);
                            unitE.ReplaceBattleFinalStatAtkDelay(cooltimeResult);
                        }
                    }
                }
                // 디버그 유닛 이속 10% 증감
                else if (Input.GetKeyDown(KeyCode.Period)) {
                    if (IsMouseOnUnit(currentCam)) {
                        var unitE = _entityLinkerComp.GetEntity();
                        // Step is one tenth of the base speed from game data, not of the current
                        // speed, so every press moves it by the same amount.
                        var speedDiff = (float)unitE.battleGDUnit.GDUnit.speed_s / 10f;
                        // Decrease is clamped at 0, e.g. base 3 gives a step of 0.3 and current
                        // 0.2 becomes 0.
                        var speedResult = Math.Max(0f, unitE.battleFinalStatMoveSpeed.Value - speedDiff);
                        unitE.ReplaceBattleFinalStatMoveSpeed(speedResult);
                    }
                }
                // 디버그 유닛 이속 10% 증감
                else if (Input.GetKeyDown(KeyCode.Slash)) {
                    if (IsMouseOnUnit(currentCam)) {
                        var unitE = _entityLinkerComp.GetEntity();
                        var speedDiff = (float)unitE.battleGDUnit.GDUnit.speed_s / 10f;
                        // Increase has no upper limit and adds the same base/10 step each press.
                        var speedResult = unitE.battleFinalStatMoveSpeed.Value + speedDiff;
                        unitE.ReplaceBattleFinalStatMoveSpeed(speedResult);
                    }
                }
                // 디버그 유닛 현재 체력 10% 감소
                else if (Input.GetKeyDown(KeyCode.F1)) {
                    if (IsMouseOnUnit(currentCam)) {
                        var unitE = _entityLinkerComp.GetEntity();
                        // Step is one tenth of max HP, floored to a whole number; current HP never
                        // drops below 1, e.g. max 1000 and current 50 gives 50 - 100, clamped to
                        // 1.
                        var hpDiff = (float)unitE.battleFinalStatHP.Value / 10f;
                        var hpResult = Math.Max(1, (long)unitE.battleCurHP.Value - hpDiff.FloorToLong());
                        unitE.ReplaceBattleCurHP(hpResult);
                    }
                }
                // 디버그 유닛 현재 체력 10% 증가
                else if (Input.GetKeyDown(KeyCode.F2)) {
                    if (IsMouseOnUnit(currentCam)) {
                        var unitE = _entityLinkerComp.GetEntity();
                        var hpDiff = (float)unitE.battleFinalStatHP.Value / 10f;
                        // Increase is capped at max HP, e.g. max 1000 and current 950 gives 1050,
                        // clamped to 1000.
                        var hpResult = Math.Min((long)unitE.battleFinalStatHP.Value, (long)unitE.battleCurHP.Value + hpDiff.FloorToLong());
                        unitE.ReplaceBattleCurHP(hpResult);
                    }
                }
                // 디버그 유닛 현재 리롤 값 증가.
                else if (Input.GetKeyDown(KeyCode.F3)) {
                    if (IsMouseOnUnit(currentCam)) {
                        var unitE = _entityLinkerComp.GetEntity();

                
                        // Adds the component at 0 when missing so the increment below always has a
                        // value; the first press therefore yields 1.
                        if (!unitE.hasBattleTestRandomValue) { unitE.AddBattleTestRandomValue(0); }
                
                        unitE.ReplaceBattleTestRandomValue(unitE.battleTestRandomValue.Value + 1);
                    }
                }
                else if (Input.GetKeyDown(KeyCode.X)) {
                    if (IsMouseOnUnit(currentCam)) {
                        var unitView = GetComponent<BattleUnitView>();
                        // Toggles the view's aggro line display for this unit.
                        unitView.ToggleDebugAggroLine();
                    }
                }
                // 스킬 쿨 조정.
                else if (Input.GetKeyDown(KeyCode.Z)) {
                    if (IsMouseOnUnit(currentCam)) {
                        var unitE = _entityLinkerComp.GetEntity();
                        // Toggles the skill-cooltime freeze flag and logs whether it is now on or
                        // off.
                        unitE.isBattleTestUnitFreezeSkillCooltime = !unitE.isBattleTestUnitFreezeSkillCooltime;
                        if(unitE.isBattleTestUnitFreezeSkillCooltime) Debug.Log($"[테스트] 유닛({unitE.battleGDUnit.GDUnit.id_s}) 의 스킬 사용이 중지됩니다.");
                        else Debug.Log($"[테스트] 유닛({unitE.battleGDUnit.GDUnit.id_s}) 의 스킬 사용이 재개됩니다.");
                    }
                }
                // 스탯 디버그.
                else if (Input.GetKeyDown(KeyCode.Return)) {
                    if (IsMouseOnUnit(currentCam)) {
                        var unitE = _entityLinkerComp.GetEntity();
                        // 패시브 관련 엔티티임. 2.1.3 버전부터 다양한 패시브 처리를 위해 유닛 잡바르던 걸 분산처리(GetEntitiesWithBattleUnitPassiveEffectOwnerEid) 하기 때문에
                        // 디버그 보기에선 이렇게 가져옴.
                        var instEs = _entityLinkerComp.BtlCtx.GetEntitiesWithBattleUnitPassiveEffectOwnerEid(unitE.id.Value);
                        // Passive CC, buff and debuff times live on separate entities keyed by
                        // owner id, so each total sums across them; entities without the component
                        // are skipped and no entities gives 0.
                        var passiveCCTime = instEs.Where(instE => instE.hasBattleUnitPassiveEffectCCTime).Sum(instE => (float)instE.battleUnitPassiveEffectCCTime.Value);
                        var passiveBuffTimeTime = instEs.Where(instE => instE.hasBattleUnitPassiveEffectBuffTime).Sum(instE => (float)instE.battleUnitPassiveEffectBuffTime.Value);
                        var passiveDebuffTimeTime = instEs.Where(instE => instE.hasBattleUnitPassiveEffectDebuffTime).Sum(instE => (float)instE.battleUnitPassiveEffectDebuffTime.Value);
                
                        // AP and current HP are cast to long here, so their fractional parts are
                        // dropped in the log.
                        Debug.Log(
                            $"[테스트] 유닛({unitE.battleGDUnit.GDUnit.id_s})의 스탯\n" + 
                            $"AD: {unitE.battleFinalStatAD.Value}\n" + 
                            $"AP: {(long)unitE.battleFinalStatAP.Value}\n" + 
                            $"최대체력: {unitE.battleFinalStatHP.Value}\n" + 
                            $"현재체력: {(long)unitE.battleCurHP.Value}\n" + 
                            $"ADDod: {unitE.battleFinalStatADDod.Value}\n" + 
                            $"APDod: {unitE.battleFinalStatAPDod.Value}\n" + 
                            $"ADDef: {unitE.battleFinalStatADDef.Value}\n" + 
                            $"APDef: {unitE.battleFinalStatAPDef.Value}\n" + 
                            $"ADRes: {unitE.battleFinalStatADRes.Value}\n" + 
                            $"APRes: {unitE.battleFinalStatAPRes.Value}\n" +
                            $"ADHit: {unitE.battleFinalStatADHit.Value}\n" + 
                            $"APHit: {unitE.battleFinalStatAPHit.Value}\n" + 
                            $"HPRestore: {unitE.battleFinalStatHPRestore.Value}\n" + 
                            $"HealInc: {unitE.battleFinalStatHealInc.Value}\n" + 
                            $"CriRate: {unitE.battleFinalStatCriRate.Value}\n" + 
                            $"CriDmg: {unitE.battleFinalStatCriDmg.Value}\n" + 
                            $"MoveSpeed: {unitE.battleFinalStatMoveSpeed.Value}\n" + 
                            $"AtkDelay: {unitE.battleFinalStatAtkDelay.Value}\n" + 
                            $"AtkRange: {unitE.battleFinalStatAtkRange.Value}\n" + 
                            $"Cooltime: {unitE.battleFinalStatCooltime.Value}\n" +
                            $"ADDmgReduce: {unitE.battleFinalStatADDmgReduce.Value}\n" +
                            $"APDmgReduce: {unitE.battleFinalStatAPDmgReduce.Value}\n" + 
                            $"CCTime: {passiveCCTime}\n" + 
                            $"BuffTime: {passiveBuffTimeTime}\n" + 
                            $"DebuffTime: {passiveDebuffTimeTime}");
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when the collider under the cursor belongs to this unit, which lets
        /// each dragger ignore clicks meant for other units.
        /// </summary>
        bool IsMouseOnUnit(Camera currentCam) {
            Vector2 rayPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            // A zero direction makes the raycast report a collider at the cursor's world point;
            // only the single hit it returns is checked, so another collider there blocks a match.
            var hit = Physics2D.Raycast(currentCam.ScreenToWorldPoint(rayPos), Vector2.zero);
            // A match needs the hit object's name to be "boxFollower" and its fifth ancestor to be
            // this component's GameObject.
            if(hit && hit.transform.gameObject.name == "boxFollower" && hit.transform.parent.parent.parent.parent.parent.gameObject == gameObject) {
                return true;
            }
            return false;
        }
    }
}
