/*
 * Drives a debug battle screen for the battle named "TestBattle": starting, ending and restarting
 * it, adding units, changing speed and damage rules, and running an automated pass over every
 * unit. StartBattle and EndBattle flip _battleStarted and the battle manager's started flag, and
 * several handlers do nothing unless a battle is running. The pause button, the unit picker and
 * Pause/Unpause share one time rate through _prevGameSpeed. Giving up tears down the test parties
 * and passive effects, prepares IdleBattle resources, and returns to the idle view after a
 * realtime delay. Two event interfaces are registered in Awake and unregistered in OnDestroy.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;
using FF;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;
using BtlMgr.Proxy;

namespace UI.Field
{
    public class TestBattleUI : BattleUIBase, Events.ISkillTesterUIEventHandler, FF.Events.ITestBattleEventHandler {

        /// <summary>
        /// Set when the victory state arrives; read later by the finishBattle response to decide
        /// whether a win shows the result screen.
        /// </summary>
        private bool _finalWaveVictory = false;

        public Text battleButtonText;
        public Text damageOnText;
        public Text battleSpeedText;
        public Text statusText;

        public Text pauseButtonText;

        public LocalizedText elapsedTimeText;

        /// <summary>
        /// True from StartBattle until EndBattle; gates the elapsed-time count, restart and forced
        /// trigger passives.
        /// </summary>
        bool _battleStarted = false;

        /// <summary>
        /// True while the automated unit pass runs; a second click on the same button ends it.
        /// </summary>
        bool _isTesting1 = false;
        UnityEngine.GameObject _testBattleStatPanel;
        /// <summary>
        /// Unit IDs captured by the restart handler and re-added after the restart delay.
        /// </summary>
        List<string> _userUnitIDs = new List<string>();
        List<string> _enemyUnitIDs = new List<string>();

        /// <summary>
        /// Sum of battle-manager delta times since the last StartBattle, which resets it to zero.
        /// </summary>
        float _elaspedTime;
        protected override void Awake()
        {
            // This name keys every Contexts.Battle, Contexts.BattleManager and pool-clear call in
            // the class.
            _battleName = "TestBattle";
            _partyType = GameEnums.PartyType.TestBattle;

            // Paired with the StopListening calls in OnDestroy.
            GameInst.EventManager.StartListening<Events.ISkillTesterUIEventHandler>(gameObject);
            GameInst.EventManager.StartListening<FF.Events.ITestBattleEventHandler>(this.gameObject);

            _testBattleStatPanel = gameObject.FindDeepChild("TestBattleStatPanel");

            base.Awake();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            GameInst.EventManager.StopListening<Events.ISkillTesterUIEventHandler>(gameObject);
            GameInst.EventManager.StopListening<FF.Events.ITestBattleEventHandler>(gameObject);
        }

        void OnEnable()
        {
            if (GiveUpButton != null)
                GiveUpButton.SetButtonState(global::ButtonComponents.DarkableButtonComponents.ButtonState.Normal);

            // A missing debug component counts as mode 0, so the label reads as the first mode.
            var modeValue = Contexts.BattleManager(_battleName).hasBtlMgrDebugNoDieByDamage ? Contexts.BattleManager(_battleName).btlMgrDebugNoDieByDamage.Mode : 0;
            UpdateDamageSystemText(modeValue);
        }

        public override void OnClickGiveUpButton()
        {
            var battleC = Contexts.Battle(_battleName);
            var bmgrC = Contexts.BattleManager(_battleName);

            // Teardown order: test passive effects are flagged, both test parties are destroyed,
            // then both contexts are marked for deactivation.
            CleanupTestBattlePassiveEffectEs();
            Contexts.WorldInstService.ImmediateDestroyAllUserPartyWithType("TestBattle");
            Contexts.WorldInstService.ImmediateDestroyAllEnemyPartyWithType("TestBattle");

            bmgrC.isReadyToDeactivate = true;
            battleC.isReadyToDeactivate = true;

            Contexts.World.RemoveWorldEntryBattleStatus();
            Contexts.World.RemoveWorldUIStatUpdatePartyInfo();
            UIOpener.OpenLoadingUI("testBattleExit");

            // Stops any restart or unit-pass coroutine still running before the exit sequence
            // begins.
            StopAllCoroutines();
            GameInst.GOPC.ClearAllPools(_battleName);

            var helper = BattleResourceIDHelper.Create("IdleBattle", null);
            var toUnitIDs = helper.GetUnitIDs();
            var toBgIDs = helper.GetBGIDs();
            // The idle view is shown and the exit coroutine started only after the IdleBattle
            // resources are ready.
            GameInst.BattleResourceManager.PrepareBattleResources(toUnitIDs, toBgIDs, () =>
            {
                GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>(delegate (IBattleViewEventHandler handler, BaseEventData data)
                {
                    handler.ShowBattleView("IdleBattle", true);
                });

                StartCoroutine(ExitBattle());
            }, true);
        }

        public override void OnBtlMgrAnyWave(BattleManagerEntity entity, ObscuredInt zone, ObscuredInt wave, FF.Res.WaveSpawn waveSpawnGen)
        {
        }

        void Update()
        {
            // Both labels are rebuilt every frame; the pause label depends only on whether the
            // time rate is zero.
            battleSpeedText.text = string.Format("현재 전투 속도: X{0:F1}", UnityEngine.Time.timeScale);
            pauseButtonText.text = Contexts.Meta.TimeService.GetTimeRate() == 0f ? "전투재개": "전투멈춤";

            if (_battleStarted)
            {
                // Adds the battle manager's delta only when that component exists, otherwise zero.
                _elaspedTime += Contexts.BattleManager(_battleName).hasBtlMgrDeltaTime ? Contexts.BattleManager(_battleName).btlMgrDeltaTime.Value : 0;
            }

            elapsedTimeText.SetText(Utilities.TextFormatter.FormatTimeString(_elaspedTime) ?? "");
        }

        void UpdateTestStatPanel()
        {
            var slotItemList = _testBattleStatPanel.GetComponentsInChildren<UI.Party.TestBattleStatItem>();

            var worldEntity = Contexts.WorldInstService.GetUserParty("TestBattle");
            // Reads exactly five slots, so both the party's eid list and the panel's
            // TestBattleStatItem children need at least five entries.
            for (int i = 0; i < 5; ++i)
            {
                var eid = worldEntity.worldPartyUnitEids.Value[i];
                slotItemList[i].Setup(eid, _battleName);
            }
        }


        IEnumerator<UnityEngine.WaitForSecondsRealtime> ExitBattle()
        {
            // WaitForSecondsRealtime ignores Time.timeScale, so this delay runs its full second
            // whatever the speed.
            yield return new UnityEngine.WaitForSecondsRealtime(1f);

            var battleCtx = Contexts.BattleManager(_battleName);
            // Marks the test battle's status as false and IdleBattle's as true, then closes the
            // loading UI and this screen.
            Contexts.World.CreateEntity().ReplaceWorldBattleStatusChangedEvent(battleCtx.battleName.Value, false);
            Contexts.World.CreateEntity().AddWorldBattleStatusChangedEvent("IdleBattle", true);

            FF.UIOpener.CloseLoadingUI("testBattleExit");
            Close();
        }

        public override void OnWorldProxyAnyServerResp(WorldEntity entity, string ApiCmd, FuncResBase Resp)
        {
            // Only "field/finishBattle" is handled; other commands are ignored.
            if (ApiCmd == "field/finishBattle")
            {
                HandleRoomBattleFinishedResp(Resp);
            }
        }


        public void OnClickUserUnitAdd()
        {
            FF.UIOpener.OpenMenuUI("ui_testbattle", "UnitFamily", (go) =>
            {
                go.GetComponent<UI.TestBattle.TestBattleUnitFamilyUI>().Init(GameEnums.TeamType.User);
                // Closing the picker restores the saved rate; pausing happens after the handler is
                // attached.
                go.GetComponent<T2MenuUI>().CloseEvent += Unpause;
                Pause();
            });
        }

        public void OnClickEnemyUnitAdd()
        {
            FF.UIOpener.OpenMenuUI("ui_testbattle", "UnitFamily", (go) =>
            {
                go.GetComponent<UI.TestBattle.TestBattleUnitFamilyUI>().Init(GameEnums.TeamType.Enemy);
                go.GetComponent<T2MenuUI>().CloseEvent += Unpause;
                Pause();
            });
        }

        /// <summary>
        /// The last non-zero rate. It starts at 0f, so restoring before any rate is saved leaves
        /// the game stopped.
        /// </summary>
        float _prevGameSpeed;

        /// <summary>
        /// Saves the current rate in _prevGameSpeed, which the pause button and the picker's close
        /// event both restore from. Pausing while already paused keeps the rate saved earlier.
        /// </summary>
        void Pause()
        {
            var curr = Contexts.Meta.TimeService.GetTimeRate();
            if (curr != 0f)
                _prevGameSpeed = curr;
            Contexts.Meta.TimeService.SetTimeRate(0f);
        }

        void Unpause(object sender, CloseEventArgs args)
        {
            // Restores whatever rate Pause or the pause button last saved.
            Contexts.Meta.TimeService.SetTimeRate(_prevGameSpeed);
        }

        public override void OnAndroidBackButton()
        {
            //do nothing
        }

        public void OnBGButton()
        {
            FF.UIOpener.OpenMenuUI("ui_testbattle", "Background");
        }

        public void OnDamageToggleButton()
        {
            var btlMgrEntity = Contexts.BattleManager(_battleName);
            var mode = (btlMgrEntity.hasBtlMgrDebugNoDieByDamage ? (btlMgrEntity.btlMgrDebugNoDieByDamage.Mode) : 0);

            // Cycles 0 → 1 → 2 → 0; from 2 the increment gives 3, which wraps to 0.
            mode++;
            if (mode > 2)
                mode = 0;
            btlMgrEntity.ReplaceBtlMgrDebugNoDieByDamage(mode);

            // The label reads the stored mode back from the component just replaced.
            UpdateDamageSystemText(btlMgrEntity.btlMgrDebugNoDieByDamage.Mode);
        }

        public void OnUserUnitCooltimeResetButton()
        {
            // Clears the active-skill cooltime of every User battle unit; the enemy handler below
            // does the same for Enemy.
            foreach(var entity in Contexts.Battle(_battleName).GetGroup(BattleMatcher.BattleUnit))
            {
                if(entity.battleTeam.Value == GameEnums.TeamType.User)
                {
                    entity.ReplaceBattleActiveSkillCooltime(0f);
                }
            }
        }

        public void OnEnemyUnitCooltimeResetButton()
        {
            foreach (var entity in Contexts.Battle(_battleName).GetGroup(BattleMatcher.BattleUnit))
            {
                if (entity.battleTeam.Value == GameEnums.TeamType.Enemy)
                {
                    entity.ReplaceBattleActiveSkillCooltime(0f);
                }
            }
        }

        public void OnClickPauseButton()
        {
            float curr = Contexts.Meta.TimeService.GetTimeRate();

            // A zero rate means paused, so this restores the saved rate; otherwise it saves the
            // current rate and stops time.
            if (curr == 0f)
            {
                Contexts.Meta.TimeService.SetTimeRate(_prevGameSpeed);
            }
            else
            {
                _prevGameSpeed = curr;
                Contexts.Meta.TimeService.SetTimeRate(0f);
            }
        }

        public void OnClickRestartButton()
        {
            if (!_battleStarted)
                return;

            var unitPlayerParty = Contexts.WorldInstService.GetUserParty("TestBattle");
            // eid > 0 skips empty slots. IDs are captured here because ProcessRestart's EndBattle
            // restarts the battle before the units are re-added.
            _userUnitIDs = unitPlayerParty.worldPartyUnitEids.Value
                .Where(eid => eid > 0)
                .Select(eid => (string)Contexts.World.GetEntityWithId(eid).worldGDUnit.GDUnit.id_s)
                .ToList();

            var unitEnemyParty = Contexts.WorldInstService.GetEnemyParty("TestBattle");
            _enemyUnitIDs = unitEnemyParty.worldPartyUnitEids.Value
                .Where(eid => eid > 0)
                .Select(eid => (string)Contexts.World.GetEntityWithId(eid).worldGDUnit.GDUnit.id_s)
                .ToList();

            StartCoroutine(ProcessRestart());
        }

        IEnumerator<UnityEngine.WaitForSeconds> ProcessRestart()
        {
            EndBattle();

            // A scaled WaitForSeconds, unlike ExitBattle's realtime wait.
            yield return new UnityEngine.WaitForSeconds(0.5f);

            foreach (var id in _userUnitIDs)
            {
                // Units come back at level 1 whatever level they had before.
                UI.TestBattle.TestBattleHelper.AddUnit(GameEnums.TeamType.User, id, 1);
            }

            foreach (var id in _enemyUnitIDs)
            {
                UI.TestBattle.TestBattleHelper.AddUnit(GameEnums.TeamType.Enemy, id, 1);
            }

            StartBattle();
        }

        int GetMaxLevel(string unitID)
        {
            var gdUnit = Contexts.GameData.GetUnit(unitID);
            // The maximum level comes from the unit's rarity.
            return Contexts.World.GetTotalUnitMaxLevel((int)gdUnit.rarity_s);
        }

        public void OnClickBattleButton()
        {
            if (_battleStarted == false)
            {
                StartBattle();
            }
            else
            {
                EndBattle();
            }
        }

        public void OnClickAddScarecrowEnemyButton()
        {
            UI.TestBattle.TestBattleHelper.SpawnUnit(true, GameEnums.TeamType.Enemy, "MON_TEST_SCARECROW", 1);
        }

        void StartBattle()
        {
            _elaspedTime = 0f;
            _battleStarted = true;
            // The battle button now resets; later clicks go to EndBattle.
            battleButtonText.text = "전투 리셋";

            var btlMgrEntity = Contexts.BattleManager("TestBattle");
            btlMgrEntity.btlMgrStateEntity.isBtlMgrTestBattleStarted = true;

            // The same value is written as both the current and the initial time limit.
            int TEST_BATTLE_TIME_LIMIT = 999999;

            btlMgrEntity.ReplaceBtlMgrTimeLimit(TEST_BATTLE_TIME_LIMIT);
            btlMgrEntity.ReplaceBtlMgrTimeLimitInitial(TEST_BATTLE_TIME_LIMIT);
        }

        void EndBattle()
        {
            _battleStarted = false;
            battleButtonText.text = "전투 시작";

            Contexts.BattleManager("TestBattle").btlMgrStateEntity.isBtlMgrTestBattleStarted = false;
            // The restart is requested through a new entity with reason GMTool, then pools are
            // cleared and test passive effects flagged.
            Contexts.BattleManager("TestBattle").CreateEntity().ReplaceBtlMgrProxyRestart(new RestartReason(RestartReason.ReasonT.GMTool));

            FF.GameInst.GOPC.ClearAllPools(_battleName);
            CleanupTestBattlePassiveEffectEs();
        }

        void CleanupTestBattlePassiveEffectEs()
        {
            // Only passive effects whose parent type is TEST_BATTLE are flagged for destruction.
            var worldEs = Contexts.World.GetEntitiesWithWorldPassiveEffectInstParentType(GameEnums.PassiveEffectParentType.TEST_BATTLE);
            foreach (var e in worldEs)
            {
                e.isWorldDestroyed = true;
            }
        }

        public void OnClickTest1Button()
        {
            if (_isTesting1)
            {
                EndTest1();
                return;
            }

            _isTesting1 = true;
            StartBattle();
            // Runs the unit pass at a time rate of 100.
            Contexts.Meta.TimeService.SetTimeRate(100f);

            ProcessTest1();
        }

        void ProcessTest1()
        {
            // Damage logging is suppressed for the whole pass; EndTest1 turns it back on.
            Contexts.BattleManager(_battleName).isBtlMgrDebugSuppressDamageLog = true;

            var allTable = new List<GameData.JsonObject.Unit>(Contexts.GameData.GameData.GetTable<GameData.JsonObject.Unit>().GetRows());
            // Only units that are both of family "DOPE" and have an ID ending in "_SUBUNIT" are
            // excluded.
            var units = allTable.Where(gdUnit => { return gdUnit.family_s != "DOPE" || !gdUnit.id_s.EndsWith("_SUBUNIT"); }).ToList();
            var ids = units.Select(unit => unit.id).ToList();
            ids.Add("MON_TEST_DUMMY");

            // Loads every listed unit and the dummy with no backgrounds; ten dummy enemies spawn
            // before the per-unit loop starts.
            FF.GameInst.BattleResourceManager.PrepareBattleResources(ids, new List<string>(), () =>
            {
                for (int i = 0; i < 10; ++i)
                {
                    UI.TestBattle.TestBattleHelper.SpawnUnit(false, GameEnums.TeamType.Enemy, "MON_TEST_DUMMY", 1);
                }

                StartCoroutine(ProcessTest2(units));
            }, false);
        }

        IEnumerator<UnityEngine.WaitForSeconds> ProcessTest2(List<GameData.JsonObject.Unit> units)
        {
            var totalUnitCnt = units.Count();

            // Each pass spawns the first unit at its maximum level, waits 30 seconds, then kills
            // all user units and clears pools.
            while (units.Any())
            {
                var gdUnit = units.First();
                // Counts before removal, so with 40 units the first pass shows 40 / 40 and the
                // last 1 / 40.
                statusText.text = string.Format("진행 현황: {0} / {1}", units.Count(), totalUnitCnt);
                UI.TestBattle.TestBattleHelper.SpawnUnit(false, GameEnums.TeamType.User, (string)gdUnit.id_s, GetMaxLevel((string)gdUnit.id_s));
                units.Remove(gdUnit);
                yield return new UnityEngine.WaitForSeconds(30);
                UI.TestBattle.TestBattleHelper.KillAllUnits(GameEnums.TeamType.User);
                GameInst.GOPC.ClearAllPools(_battleName);
            }
            
            EndTest1();
        }

        void EndTest1()
        {
            // The rate goes back to 1 rather than to any saved rate.
            Contexts.Meta.TimeService.SetTimeRate(1f);

            _isTesting1 = false;
            EndBattle();
            // Stops ProcessTest2 when the pass is ended from the button.
            StopAllCoroutines();
            statusText.text = "유닛 테스트 종료";
            Contexts.BattleManager(_battleName).isBtlMgrDebugSuppressDamageLog = false;
        }

        public void SpawnUnitByPreset(TestBattle.TestBattlePresetSO presetSO)
        {
            // Relic-set and dungeon-buff effect IDs are collected together as global effects.
            List<string> globalPEIDs = new List<string>();

            foreach (var data in presetSO.RelicSetEff)
                globalPEIDs.AddRange(data.EffectIDs);

            foreach (var data in presetSO.DungeonBuffEff)
                globalPEIDs.AddRange(data.EffectIDs);

            var globalApplyTypeTempPEIs = new List<WorldEntity>();
            var gdPEs = globalPEIDs.Select(id => Contexts.GameData.GameData.GetPE(id));
            foreach (var gdPE in gdPEs)
            {
                // Only global-use effects are kept. Each instance is flagged destroyed at once and
                // used only as input, grouped by data type, for the User team's global-apply
                // effects.
                if(gdPE.IsGlobalUseType())
                {
                    var globalInstPe = Contexts.WorldInstService.CreateWorldInstPassiveEffectInstForGlobal(GameEnums.PassiveEffectParentType.TEST_BATTLE, "TEST_BATTLE", gdPE);
                    globalInstPe.isWorldDestroyed = true;
                    globalApplyTypeTempPEIs.Add(globalInstPe);
                }
            }

            Contexts.Battle(_battleName).LogicService.CreateGlobalApplyTypePassiveEffects(globalApplyTypeTempPEIs.GroupBy(e => e.worldPassiveEffectData.Type), GameEnums.TeamType.User);

            // Team1 spawns as User and Team2 as Enemy.
            foreach (var unitPresetdata in presetSO.Team1)
            {
                UI.TestBattle.TestBattleHelper.SpawnUnit(true, GameEnums.TeamType.User, unitPresetdata.unitID, unitPresetdata.unitLv, unitPresetdata.upperPsvLv, unitPresetdata.move, unitPresetdata.normalAtk, unitPresetdata.activeSkill);
            }

            foreach (var unitPresetdata in presetSO.Team2)
            {
                UI.TestBattle.TestBattleHelper.SpawnUnit(true, GameEnums.TeamType.Enemy, unitPresetdata.unitID, unitPresetdata.unitLv, unitPresetdata.upperPsvLv, unitPresetdata.move, unitPresetdata.normalAtk, unitPresetdata.activeSkill);
            }

            // The list is reused for monster-card effects, which are applied per user unit, so the
            // units must already exist.
            globalPEIDs.Clear();

            foreach (var data in presetSO.MonsterCardEff)
                globalPEIDs.AddRange(data.EffectIDs);

            var userParty = Contexts.WorldInstService.GetUserParty("TestBattle");
            var psvEffects = globalPEIDs.Select(id => Contexts.GameData.GameData.GetPE(id));
            // Each effect is added once to every party slot whose eid is 0 or more.
            foreach (var psvEffect in psvEffects)
                foreach (var eid in userParty.worldPartyUnitEids.Value)
                    if (eid >= 0)
                        Contexts.WorldInstService.CreateWorldInstPassiveEffectInstForUnit(eid, GameEnums.PassiveEffectParentType.TEST_BATTLE, "TEST_BATTLE", psvEffect);
        }

        /// <summary>
        /// 전투시 트리거 타입 패시브 효과를 강제로 발동시키기 위해 추가
        /// </summary>
        public void ActivateTriggerTypePassive()
        {
            if (!_battleStarted)
                return;

            var battleCtx = Contexts.Battle(_battleName);
            foreach (var e in battleCtx.GetGroup(BattleMatcher.BattleUnitPassiveEffectTrigger))
            {
                // Where a trigger entity has a trigger-unit set, it is replaced with an empty set
                // before the trigger is processed.
                if (e.hasBattleUnitPassiveEffectTriggerUnitWorldEid)
                {
                    e.ReplaceBattleUnitPassiveEffectTriggerUnitWorldEid(new HashSet<ObscuredInt>());
                }

                battleCtx.LogicService.ProcessPassiveEffect_TRIGGER(e, null);
            }
        }

        private void HandleRoomBattleFinishedResp(FF.FuncResBase resp)
        {
            // Closing, showing the idle view and clearing pools happen before the result check, so
            // they also happen on failure.
            Close();

            FF.GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>(delegate (IBattleViewEventHandler handler, BaseEventData data)
            {
                handler.ShowBattleView("IdleBattle", true);
            });
            GameInst.GOPC.ClearAllPools(_battleName);

            if (!resp.IsOK)
            {
                UIOpener.OpenMessageBox("CLASH_CO_INVALID", MsgPopup.ButtonFlag.OK);
                return;
            }

            var respBody = (FF.Res.FieldFinishBattle)(object)resp;
            // A win shows the result screen only when the final wave was cleared; a defeat always
            // shows it.
            if (respBody.victory == true)
            {
                if (_finalWaveVictory)
                {
                    UIOpener.OpenMenuUI("ui_battle", "EntryBattleResult", (go) =>
                    {
                        var resultUI = go.GetComponent<UI.Room.EntryBattleResult>();
                        resultUI.Init(_battleName, true);
                        resultUI.ModalOpenSfxID = "UI_STAGE_CLEAR";
                        resultUI.SetResult(respBody.addValuResults);
                    });
                }
            }
            else
            {
                UIOpener.OpenMenuUI("ui_battle", "EntryBattleResult", (go) =>
                {
                    var resultUI = go.GetComponent<UI.Room.EntryBattleResult>();
                    resultUI.Init(_battleName, false);
                    resultUI.SetResult(respBody.addValuResults);
                });
            }
        }
        public override void OnBtlMgrAnyStateVictory(BattleManagerEntity entity)
        {
            // The give-up button is hidden on victory, restart and defeat, and shown only in
            // combat.
            GiveUpButton.gameObject.SetActive(false);
            var btlMgrCtx = Contexts.BattleManager(_battleName);
            var currentWave = btlMgrCtx.btlMgrWave.Wave;
            var zone = btlMgrCtx.btlMgrWave.Zone;
            var gdWaveList = Contexts.Meta.GD.GetList<GameData.JsonObject.FieldStage>(zone);
            // The final wave is the last FieldStage row for the zone; with ten rows, the current
            // wave is compared with row 9's stage.
            var gdFinalWaveData = gdWaveList[gdWaveList.Count - 1];
            _finalWaveVictory = currentWave == gdFinalWaveData.stage;
        }

        public override void OnBtlMgrAnyStateRestart(BattleManagerEntity entity)
        {
            GiveUpButton?.gameObject.SetActive(false);
        }

        public override void OnBtlMgrAnyStateDefeat(BattleManagerEntity entity)
        {
            GiveUpButton?.gameObject.SetActive(false);
        }

        public override void OnBtlMgrAnyStateCombat(BattleManagerEntity entity)
        {
            GiveUpButton?.gameObject.SetActive(true);
        }

        void Events.ISkillTesterUIEventHandler.OnDamageToggle(int mode)
        {
            UpdateDamageSystemText(mode);
        }

        void UpdateDamageSystemText(int mode)
        {
            // Modes 0 to 2 each set a label; any other value leaves the text unchanged.
            if(mode == 0)
                damageOnText.text = "유닛 무적 <OFF>";
            else if (mode == 1)
                damageOnText.text = "최소체력 1";
            else if (mode == 2)
                damageOnText.text = "피해 안들어감";
        }

        public void UserUnitAdded()
        {
            // Refreshes the five stat slots after a unit is added.
            UpdateTestStatPanel();
        }
    }
}
