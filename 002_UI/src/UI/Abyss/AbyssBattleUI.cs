/*
 * Drives the battle HUD for an abyss floor fight. On enable it opens the abyss party and writes
 * the zone and floor captions. Battle-manager state callbacks toggle the give-up button and record
 * two flags: whether a win came on the last wave, and whether a loss came from giving up. The
 * server's finish-battle response then closes this UI, switches back to the idle battle and picks
 * which result popup to show. Both flags must be set before that response arrives, because the
 * response handler only reads them.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using FF;
using static Battle.LogicService;
using FENVOLIA.Backend;
using UI.Abyss;
using CodeStage.AntiCheat.ObscuredTypes;
using GameData.JsonObject;
using Meta;
using FF.Res;
using Views.Components;
using Battle;
using System.Collections.Generic;
using FF.Events;
using DarkableButtonComponents = global::ButtonComponents.DarkableButtonComponents;

namespace UI.Abyss
{
    public class AbyssBattleUI : BattleUIBase
    {
        /// <summary>
        /// True only when the latest victory happened on the last wave of the room's spawn data;
        /// set in OnBtlMgrAnyStateVictory and read when the finish response is handled.
        /// </summary>
        private bool _finalStageVictory = false;

        /// <summary>
        /// Fixes this UI to the battle named AbyssBattle; the name is later used to look up its
        /// battle manager and clear its object pools.
        /// </summary>
        protected override void Awake()
        {
            _battleName = "AbyssBattle";
            _partyType = GameEnums.PartyType.Abyss;
            base.Awake();
        }

        private void OnEnable()
        {
            Party.Open(_battleName, GameEnums.PartyType.Abyss);

            // The floor number comes from the room level the battle manager holds, e.g. a room
            // level of 7 is passed as the argument of the floor text.
            ObscuredInt playerOccupyRoomLevel = Contexts.BattleManager(_battleName).btlMgrRoomInfo.RoomLevel;
            string battleText = "BATTLE_ZONE_TEXT_ABYSS";
            ZoneText.SetText(Contexts.Meta.TextService.Get(battleText) + " " + Contexts.Meta.TextService.Get("ABYSS_FLOOR", playerOccupyRoomLevel));

            // The wave caption is always written as 1/1 here, and OnBtlMgrAnyWave leaves it
            // unchanged.
            WaveText.SetText(Contexts.Meta.TextService.Get("BATTLE_WAVE_TEXT", "1/1"));

            GiveUpButton.SetButtonState(global::ButtonComponents.DarkableButtonComponents.ButtonState.Normal, false);
        }

        private void HandleAbyssBattleFinishedResp(FF.FuncResBase resp)
        {
            // The UI closes first, on both the error and the success path.
            Close();

            L3FuncResBase typedResp = (L3FuncResBase)resp;
            // On a failed response the error code is shown and only the defeat-result loading UI
            // is closed; none of the return-to-idle steps run.
            if(!typedResp.IsOK)
            {
                UIOpener.OpenMessageBox("ErrorCode: " + typedResp.fec, MsgPopup.ButtonFlag.OK);
                UIOpener.CloseLoadingUI("Room/AbyssBattleDefeatResult");
                return;
            }

            UIOpener.OpenLoadingUI("abyss/finish");

            // Leaves the abyss battle: drops the party-info update marker, triggers ShowBattleView
            // and HideIdleBattle on the battle view handlers, and releases every pooled object of
            // this battle.
            Contexts.World.RemoveWorldUIStatUpdatePartyInfo();

            GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>((handler, data) => handler.ShowBattleView("IdleBattle"));
            GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>((handler, data) => handler.HideIdleBattle());

            GameInst.GOPC.ClearAllPools(_battleName);

            Sound.BGMPlayer.Instance.PlayBGM("bgm", EDefaultBGMType.EXPEDITION);

            BattleResourceIDHelper helper = BattleResourceIDHelper.Create("IdleBattle");
            IEnumerable<string> necessaryUnitIDs = helper.GetUnitIDs();
            IEnumerable<string> necessaryBGIDs = helper.GetBGIDs();
            // The result popups open only after the idle battle's unit and background resources
            // are prepared, inside the completion callback.
            GameInst.BattleResourceManager.PrepareBattleResources(necessaryUnitIDs, necessaryBGIDs, () =>
            {
                UIOpener.CloseLoadingUI("abyss/finish");

                // The same response object is read again as the finish-battle result to get
                // victory, abyss number, room level and reward values.
                var result = (InfiDgnFinishBattle)(object)resp;

                if (result.victory)
                {
                    // A victory that was not on the final wave shows no popup here.
                    if(_finalStageVictory)
                    {
                        var gdAbyss = Contexts.GameData.Get<RoomAbyss>(result.abyssNo);
                        int currAbyssLevel = result.roomLevel;

                        // Buff selection comes first on every floor that is a multiple of the
                        // configured constant, except the abyss's last floor; say the constant is
                        // 5 and levelCount is 30: floor 10 opens buff selection, while floors 30
                        // and 12 go straight to the victory result.
                        if (currAbyssLevel % Contexts.GetConstant<int>("ABYSS_LEVEL_COUNT_FOR_BUFF") == 0 && currAbyssLevel != gdAbyss.levelCount)
                        {
                            UIOpener.OpenMenuUI("ui_abyss", "AbyssBattleBuffSelect", (go) =>
                            {
                                var openedResultPopup = go.GetComponent<AbyssBattleBuffSelect>();
                                openedResultPopup.ModalOpenSfxID = "UI_STAGE_CLEAR";
                                // The victory result opens only after a buff has been picked, and
                                // the buff popup is closed before it.
                                openedResultPopup.BuffSelectedEvent.AddListener(() =>
                                {
                                    openedResultPopup.Close();
                                    UIOpener.OpenMenuUI("ui_abyss", "AbyssBattleVictoryResult",
                                        (goAbyssBattleVictoryResult) =>
                                        {
                                            var goAbyssBattleVictoryResultComponent = goAbyssBattleVictoryResult.GetComponent<AbyssBattleVictoryResult>();

                                            goAbyssBattleVictoryResultComponent.ModalOpenSfxID = "UI_STAGE_CLEAR";
                                            goAbyssBattleVictoryResultComponent.SetResult(result.addValuResults);
                                        });
                                });
                            });

                            // Skips the direct victory-result path below so that popup is not
                            // opened a second time.
                            return;
                        }

                        UIOpener.OpenMenuUI("ui_abyss", "AbyssBattleVictoryResult", (go) =>
                        {
                            var goAbyssBattleVictoryComponent = go.GetComponent<AbyssBattleVictoryResult>();
                            goAbyssBattleVictoryComponent.ModalOpenSfxID = "UI_STAGE_CLEAR";
                            goAbyssBattleVictoryComponent.SetResult(result.addValuResults);
                        });
                    }
                }
                else
                {
                    // On a defeat that was not a give-up, the delayed defeat popup was opened
                    // earlier, so the top menu UI is closed; a give-up defeat skips this.
                    if(_defeatByGiveUp == false)
                        GameInst.EventManager.TriggerEvent<ICloseTopMenuUIEventHandler>((x, data) => x.CloseTopMenuUI());
                    
                    UIOpener.CloseLoadingUI("Room/AbyssBattleDefeatResult");
                }
            }, true);
        }

        /// <summary>
        /// Only the abyss finish-battle command is handled; other server responses are ignored.
        /// </summary>
        public override void OnWorldProxyAnyServerResp(WorldEntity entity, string ApiCmd, FuncResBase Resp)
        {
            if(ApiCmd == "infidgn/finishBattleV2")
            {
                HandleAbyssBattleFinishedResp(Resp);
            }
        }

        public override void OnAndroidBackButton()
        {
            //GiveUp 버튼이 있다면 항복 버튼 처럼 동작시킨다.
            if(GiveUpButton.State == global::ButtonComponents.DarkableButtonComponents.ButtonState.Normal &&
                GiveUpButton.gameObject.activeSelf)
            {
                OnClickGiveUpButton();
            }
        }

        /// <summary>
        /// Example: with three waves in total, a win reported while the wave counter is 3 marks a
        /// final-stage victory, while a win at wave 2 clears the flag.
        /// </summary>
        public override void OnBtlMgrAnyStateVictory(BattleManagerEntity entity)
        {
            GiveUpButton.gameObject.SetActive(false);

            BattleManagerContext context = Contexts.BattleManager(_battleName);
            int finalWaveNumber = context.btlMgrRoomInfo.BattleSpawn.GetTotalWaveCount();
            ObscuredInt waveNumber = context.btlMgrWave.Wave;

            _finalStageVictory = ((int)waveNumber == finalWaveNumber);
        }

        public override void OnBtlMgrAnyStateDefeat(BattleManagerEntity entity)
        {
            GiveUpButton.gameObject.SetActive(false);

            // A give-up defeat only records the flag and starts no delayed defeat popup; its
            // handling is left to the finish response.
            if(entity.hasBtlMgrTransitToDefeat && entity.btlMgrTransitToDefeat.Reason == GameEnums.BattleDefeatType.Giveup)
            {
                _defeatByGiveUp = true;
                return;
            }

            StartCoroutine(ShowDefeatResult());
        }
        /// <summary>
        /// Waits three seconds of scaled time before opening the abyss defeat popup.
        /// </summary>
        protected override System.Collections.IEnumerator ShowDefeatResult()
        {
            yield return new WaitForSeconds(3f);

            UIOpener.OpenMenuUI("ui_abyss", "AbyssBattleDefeatResult");
        }

        /// <summary>
        /// The give-up button is visible only during combat; victory and defeat hide it again.
        /// </summary>
        public override void OnBtlMgrAnyStateCombat(BattleManagerEntity entity)
        {
            GiveUpButton.gameObject.SetActive(true);
        }

        public override void OnBtlMgrAnyWave(BattleManagerEntity entity, ObscuredInt zone, ObscuredInt wave, WaveSpawn waveSpawnGen)
        {
        }
    }
}
