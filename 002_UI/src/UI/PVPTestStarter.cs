/*
 * Starts a PVP test battle in a test build from two lists of unit data. The button handler ignores
 * a request while PVPTestBattle is already the active battle. Otherwise it builds user and enemy
 * parties in the TestBattle world instance, picks which teams run on AI and asks IdleBattle to
 * tear down. When IdleBattle reports its teardown, the listener unregisters itself. A coroutine
 * then opens the test battle UI, shows the battle view and preloads the units and background, and
 * once loading finishes it raises the battle status change for PVPTestBattle. The unit lists are
 * kept in fields between these two steps.
 */
using UnityEngine;
using FF.Events;
using UnityEngine.EventSystems;
using FF;
using static Battle.LogicService;
using System.Collections;
using UnityEngine.Networking;
using System.Collections.Generic;
using System.Linq;
using static FF.Res.Unit;
using UI.TestBattle;

namespace UI
{
    public class PVPTestStarter : MonoBehaviour, IPVPTestStartEventHandler, IBtlMgrEventAnyIdleBattleTeardownedListener
    {
        private List<PVPTestUnitData> _userDatas;
        private List<PVPTestUnitData> _enemyDatas;

        /// <summary>
        /// Outside a test build the component destroys its own GameObject on its first Start, so
        /// the starter stays alive only in test builds.
        /// </summary>
        public void Start()
        {
            if(Build.IsTestBuild)
            {
                return;
            }

            Destroy(gameObject);
        }

        private void OnEnable()
        {
            // Subscribes only while enabled, so a disabled starter does not receive start
            // requests.
            GameInst.EventManager.StartListening<IPVPTestStartEventHandler>(this.gameObject);
        }

        private void OnDisable()
        {
            GameInst.EventManager.StopListening<IPVPTestStartEventHandler>(this.gameObject);
        }

        public void OnStartPVPTestBattleButton(
            List<PVPTestUnitData> users, 
            List<PVPTestUnitData> enemies,
            bool userUseAI,
            bool enemyUseAI)
        {
            // A second request made while the test battle is already the active battle is dropped.
            if(GameInst.BattleRoot.GetActiveBattleName() == "PVPTestBattle")
            {
                return;
            }
            StartPVPTestBattle(users, enemies, userUseAI, enemyUseAI);
        }

        private void StartPVPTestBattle(
            List<PVPTestUnitData> users, 
            List<PVPTestUnitData> enemies,
            bool userUseAI,
            bool enemyUseAI)
        {
            string battleName = "PVPTestBattle";
            string realCasterBattleName = "TestBattle";
            // Registered before the state transition at the end of this method asks for the
            // teardown this listener waits on.
            Contexts.BattleManager("IdleBattle")
                .btlMgrListenerUIEntity
                .AddBtlMgrEventAnyIdleBattleTeardownedListener(this);
            
            UIOpener.OpenLoadingUI("entryBattle/preloadUnits");
            
            Contexts.Meta.RandomService.SetSeed(battleName, 1);
            Contexts.World.ReplaceWorldEntryBattleStatus(battleName, "testID");
            Contexts.BattleManager(battleName).ReplaceBtlMgrPartyType(GameEnums.PartyType.StageDefense);
            
            // Working on copies leaves the caller's lists unchanged when a null slot is inserted
            // below.
            List<PVPTestUnitData> realUsers = new List<PVPTestUnitData>(users);
            List<PVPTestUnitData> realEnemies = new List<PVPTestUnitData>(enemies);
            // With more than five units an empty slot goes in at index 5. Seven units become eight
            // entries, with the sixth and seventh units moved to indexes 6 and 7. Five or fewer
            // units get no insert.
            if (realUsers.Count > 5)
            {
                realUsers.Insert(5, null);
            }
            if (realEnemies.Count > 5)
            {
                realEnemies.Insert(5, null);
            }
            
            // Existing TestBattle user parties are destroyed before an empty one is created, so
            // units from an earlier test run do not carry over.
            Contexts.WorldInstService.ImmediateDestroyAllUserPartyWithType(realCasterBattleName);
            Contexts.WorldInstService.CreateWorldInstEmptyUserPartyForTestBattle(realCasterBattleName);
            for (int i = 0; i < realUsers.Count; ++i)
            {
                var user = realUsers[i];
                // A null entry joins the party as an empty slot, which keeps each later unit at
                // its list position.
                if (user == null)
                {
                    Contexts.WorldInstService.JoinUserParty(null, realCasterBattleName);
                    continue;
                }
                
                var userEntity = Contexts.WorldInstService.CreateWorldInstUserUnitForTestBattle(user.unitID, user.unitLv, realCasterBattleName);
                Contexts.WorldInstService.JoinUserParty(userEntity, realCasterBattleName);
            }
            
            Contexts.WorldInstService.ImmediateDestroyAllEnemyPartyWithType(realCasterBattleName);
            Contexts.WorldInstService.CreateWorldInstEnemyParty(realCasterBattleName);
            for (int i = 0; i < realEnemies.Count; ++i)
            {
                var enemy = realEnemies[i];
                if (enemy == null)
                {
                    Contexts.WorldInstService.JoinEnemyParty(null, realCasterBattleName);
                    continue;
                }
                
                var enemyEntity = Contexts.WorldInstService.CreateWorldInstEnemyUnit(enemy.unitID, enemy.unitLv, realCasterBattleName);
                Contexts.WorldInstService.JoinEnemyParty(enemyEntity, realCasterBattleName);
            }
            
            // The list is empty when neither flag is set; with both flags set, both the user and
            // enemy teams are AI controlled.
            var aiTypes = new List<GameEnums.TeamType>();
            if (userUseAI)
            {
                aiTypes.Add(GameEnums.TeamType.User);
            }

            if (enemyUseAI)
            {
                aiTypes.Add(GameEnums.TeamType.Enemy);
            }

            Contexts.BattleManager(battleName).ReplaceBtlMgrAITeamList(aiTypes);
            Contexts.BattleManager(battleName).btlMgrAITeamListEntity.isDontDestroyOnReset = true;
            
            // Kept for ProceedToBattle, which needs the unit IDs after the teardown; these lists
            // still contain the inserted null slot.
            _userDatas = realUsers;
            _enemyDatas = realEnemies;

            Contexts.World.ReplaceWorldUIStatUpdatePartyInfo(realCasterBattleName, true);
            // Requests the IdleBattle transition from Playing to Teardown; the start continues in
            // OnBtlMgrEventAnyIdleBattleTeardowned once that teardown is reported.
            Contexts.BattleManager("IdleBattle").btlMgrStateEntity.ReplaceBtlMgrStateTransition(GameEnums.BattleState.Playing, GameEnums.BattleState.Teardown, 0);
        }

        public void OnBtlMgrEventAnyIdleBattleTeardowned(BattleManagerEntity entity)
        {
            // Clears the teardown flag and removes this listener, so the notification is handled
            // once for each start request.
            entity.isBtlMgrEventIdleBattleTeardowned = false;
            Contexts.BattleManager("IdleBattle").btlMgrListenerUIEntity.RemoveBtlMgrEventAnyIdleBattleTeardownedListener(this, true);
            StartCoroutine(ProceedToBattle());
        }
        
        IEnumerator ProceedToBattle()
        {
            // Waits 0.1 seconds of real time, so the wait also ends while the game's time scale is
            // zero.
            yield return new WaitForSecondsRealtime(0.1f);
            string battleName = "PVPTestBattle";
            string uiNameTarget = "PVPTestBattle";
            UIOpener.OpenMenuUI("ui_testbattle", uiNameTarget);
            GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>((handler, data) => {
                handler.ShowBattleView(battleName, true);
            });

            List<string> unitIDs = new List<string>();
            // The null slots added for party layout are filtered out here, so only real unit IDs
            // are preloaded.
            unitIDs.AddRange(_userDatas.Where(userData => userData != null).Select(userData => userData.unitID).ToList());
            unitIDs.AddRange(_enemyDatas.Where(userData => userData != null).Select(userData => userData.unitID).ToList());

            var stage = Contexts.Meta.GD.GetFieldWaveInfoByZoneAndWave(1, 1);
            // Picks the second background of zone 1, wave 1 when there are at least two. With a
            // single background, 1 % 1 = 0 selects the first.
            string bg = stage.arrBackgrounds[1 % stage.arrBackgrounds.Count];
            List<string> bgIDs = new List<string>() {
                    bg
                };

            GameInst.GOPC.ClearAllPools("IdleBattle");

            // load resources
            GameInst.BattleResourceManager.PrepareBattleResources(unitIDs, bgIDs, () =>
            {
                // Runs after resource preparation finishes and raises a battle status change event
                // for PVPTestBattle with the value true.
                Contexts.World.CreateEntity().AddWorldBattleStatusChangedEvent(battleName, true);
            }, true);
        }
    }
}
