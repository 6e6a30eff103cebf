/*
 * Drives one debug row for a single timed-dungeon incident instance. The row shows the instance's
 * open id, schedule state and countdown, and its play and add counts, and offers buttons that call
 * backend functions to start, auto-finish or finish a battle and to raise the add count.
 * SetupIncident binds the row to the instance's start-context entity and subscribes to its
 * hash-object and time-state changes. Start creates a separate world entity that listens for
 * play-count and incident-add events. Each event refreshes the labels from the entities, and each
 * backend callback closes the loading UI it opened and applies the returned changes to the world
 * on success.
 */
using System;
using FF;
using static FF.GameInst;
using FF.GameOpera.JsonObject;
using FF.Res;
using GameData.JsonObject;
using Sound;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;
using Utilities;
using FENVOLIA.Backend;
using UnityEngine.Events;
using ContOpen = FF.GameOpera.JsonObject.ContOpen;

namespace UI.ContTest
{
    public partial class ContTestBattleIncidentInst : MonoBehaviour, IStartContOpenHashObjListener,
        IStartContOpenTimeStateListener, IWorldContOpenAnyPlayCountListener, IWorldIncidentAnyAddListener,
        IBtlMgrEventAnyIdleBattleTeardownedListener
    {
        /// <summary>
        /// Together with _instID, this selects the start-context entity the row reads;
        /// SetupIncident sets it to the timed-dungeon feature.
        /// </summary>
        private ContOpenFeat _feature;

        private string _instID;

        /// <summary>
        /// Open id of the current loop, or null when the instance has no time state; play-count and
        /// add-count lookups use it.
        /// </summary>
        private string _openID;

        public Text OpenIDText;
        public Text UILoc;
        public Text IncidentName;
        public Text TimeStateText;
        public Text TimeValueText;
        public Text PlayCount;
        public Text AddCount;

        public AnimationButton PlayButton;
        public AnimationButton FinishButton;
        public AnimationButton AddButton;

        private Start.ContOpen.TimeState _timeState;
        /// <summary>
        /// Update measures the remaining time against this value: the start time in Pre, the end
        /// time in Active and the post time in Post.
        /// </summary>
        private double _timePivot;

        /// <summary>
        /// Holder entity created in Start so this row receives any-play-count and any-incident-add
        /// events; it is destroyed in OnDestroy.
        /// </summary>
        private WorldEntity _instListenerE;
        /// <summary>
        /// Open id of the battle started from this row. It is non-null between a successful start
        /// and the next finish reply, and it gates the Finish button.
        /// </summary>
        private string _btlOpenID;

        public string InstID => _instID;

        #region -- UnityEvent --

        private void Start()
        {
            _instListenerE = Contexts.World.CreateEntity();
            _instListenerE.AddWorldContOpenAnyPlayCountListener(this);
            _instListenerE.AddWorldIncidentAnyAddListener(this);
        }

        private void OnDestroy()
        {
            // The null-conditional calls cover a row destroyed before its Start ran.
            _instListenerE?.RemoveWorldContOpenAnyPlayCountListener(this);
            _instListenerE?.RemoveWorldIncidentAnyAddListener(this);
            _instListenerE?.Destroy();
            _instListenerE = null;

            // Also unsubscribes from the start-context entity, so that entity no longer notifies a
            // destroyed row.
            ClearContOpenEntity();
        }

        #endregion

        public void SetupIncident(string instID)
        {
            // Listeners on a previously bound instance must be removed before _instID is
            // overwritten, because ClearContOpenEntity finds that entity through the old id. This
            // keeps re-binding from leaving the row subscribed to two entities.
            ClearContOpenEntity();

            _feature = ContOpenFeat.GDTimedDgn;
            _instID = instID;

            var coE = Contexts.Start.GetContOpenEntity(_feature, instID);
            coE.AddStartContOpenHashObjListener(this);
            coE.AddStartContOpenTimeStateListener(this);

            SetContOpenInfo(coE);

            UpdateAddState();

            _btlOpenID = null;
        }

        private void ClearContOpenEntity()
        {
            // Nothing is bound before the first SetupIncident, so there is no entity to
            // unsubscribe from.
            if (string.IsNullOrEmpty(_instID)) return;

            var coE = Contexts.Start.GetContOpenEntity(_feature, _instID);
            coE.RemoveStartContOpenHashObjListener(this);
            coE.RemoveStartContOpenTimeStateListener(this);
        }

        private void SetContOpenInfo(StartEntity coE)
        {
            var obj = coE.startContOpenHashObj.Obj;

            UILoc.text = obj.tdUILoc;
            IncidentName.text = obj.cmTypeID;

            var comp = coE.startContOpenTimeState;
            TimeStateText.text = "[" + comp.TimeState + "]";
            TimeValueText.text = "";

            _timeState = comp.TimeState;
            PlayButton.Interactable = _timeState == global::Start.ContOpen.TimeState.Active;

            // With no time state there is no loop index, so the row shows the feature and instance
            // id instead and does not look up play counts.
            if (_timeState != global::Start.ContOpen.TimeState.None)
            {
                // The open id combines feature, instance id and loop index; play and add counts
                // are looked up by this id.
                var openID = ContOpenBase.OpenIDFor(obj.Feature, obj.instID, comp.LoopIdx);
                OpenIDText.text = openID;

                switch (_timeState)
                {
                    case global::Start.ContOpen.TimeState.Pre:
                        _timePivot = comp.StartT;
                        break;
                    case global::Start.ContOpen.TimeState.Active:
                        _timePivot = comp.EndT;
                        break;
                    case global::Start.ContOpen.TimeState.Post:
                        _timePivot = comp.PostT;
                        break;
                    default:
                        // This is reached only for a time state other than None, Pre, Active or
                        // Post.
                        throw new ArgumentOutOfRangeException();
                }

                // Set before UpdatePlayCount, which reads it.
                _openID = openID;
                UpdatePlayCount();
            }
            else
            {
                OpenIDText.text = $"{obj.Feature} - {obj.instID}";
                _openID = null;
                PlayCount.text = $"NOT_ACTIVE";
            }
        }

        private void UpdatePlayCount()
        {
            var wE = Contexts.World.GetCOInstEntity(_openID);
            var obj = Contexts.Start.GetContOpenEntity(_feature, _instID).startContOpenHashObj.Obj;
            var count = wE.worldContOpenPlayCount.Value;
            var maxCount = Contexts.World.GetRoomIncidentMaxPlayCount(obj, _openID);
            // A maximum of 0 is shown as UNLIMITED; otherwise, for example, 3 plays with a maximum
            // of 5 shows '3/5'.
            if (maxCount == 0)
            {
                PlayCount.text = "UNLIMITED";
            }
            else
            {
                PlayCount.text = $"{count}/{maxCount}";
            }
        }

        private void UpdateAddState()
        {
            var cmTypeID = Contexts.Start.GetContOpenEntity(_feature, _instID).startContOpenHashObj.Obj.cmTypeID;
            var addCount = Contexts.World.GetRoomIncidentAddCount(cmTypeID, _openID);
            var addCountMax = Contexts.World.GetRoomIncidentAddCountMax(cmTypeID);
            AddCount.text = $"ADD {addCount}/{addCountMax}";
            // Adding stays enabled while the count is below the maximum: 2 of 3 enables it, and 3
            // of 3 disables it.
            AddButton.Interactable = addCount < addCountMax;
        }

        /// <summary>
        /// The play and force-play buttons both go through ProcPlayAPIButtonPressed and differ only
        /// in the force flag.
        /// </summary>
        public void OnPlayButtonPressed()
        {
            ProcPlayAPIButtonPressed(false);
        }

        public void OnForcePlayButtonPressed()
        {
            ProcPlayAPIButtonPressed(true);
        }

        public void OnBtlMgrEventAnyIdleBattleTeardowned(BattleManagerEntity entity)
        {
            // The handler unsubscribes itself from the idle battle manager's UI listener entity
            // when that listener is present, so one subscription handles a single teardown.
            if (Contexts.BattleManager("IdleBattle").isBtlMgrListenerUI 
                && Contexts.BattleManager("IdleBattle").btlMgrListenerUIEntity.hasBtlMgrEventAnyIdleBattleTeardownedListener)
            {
                Contexts.BattleManager("IdleBattle").btlMgrListenerUIEntity.RemoveBtlMgrEventAnyIdleBattleTeardownedListener(this);
            }

            // After the idle battle is torn down, the battle status and view switch to the
            // incident battle and its menu opens. The loading UI closed afterwards uses the start
            // request's key.
            Contexts.World.CreateEntity().AddWorldBattleStatusChangedEvent("IncidentGoldBattle", true);

            GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>((handler, data) =>
                handler.ShowBattleView("IncidentGoldBattle", true));

            UIOpener.OpenMenuUI("Incident/IncidentDpsBattle");
            UIOpener.CloseLoadingUI("tdIncident/startBattle");
        }

        private void TestStartBattle(string openID)
        {
            _btlOpenID = openID;
            UpdateFinishButton();
        }

        private void TestFinishBattle()
        {
            _btlOpenID = null;
            UpdateFinishButton();
        }

        public void OnStartBattleButtonPressed()
        {
            UIOpener.OpenLoadingUI("tdIncident/startBattle");
            FuncDispatcher.Inst.IncidentStartBattle(_openID, "some_eventID",
                l3FuncRes =>
                {
                    UIOpener.CloseLoadingUI("tdIncident/startBattle");
                    if (l3FuncRes.IsOK())
                    {
                        var result = l3FuncRes.FuncResFromL3Res<TDIncidentStartBattle>();
                        Contexts.World.ApplyChanges(result);
                        // The seed returned by the server is stored for the incident battle's
                        // random stream.
                        Contexts.Meta.RandomService.SetSeed("IncidentGoldBattle", result.seed);
                        UIOpener.OpenToastMessage("[ContTest] Battle Started.");
                        // This runs inside the callback, so _openID is read when the reply
                        // arrives, not when the button was pressed.
                        TestStartBattle(_openID);
                    }
                    else if (l3FuncRes.fec == "CONTOPEN_INVALID")
                    {
                        // 가능한 상황: 런타임에 CO만료; 프로그램 상 자연스럽게 처리되거나
                        // 사용자 알림 등만 처리가 필요한 상황들은
                        // 코드로 처리하지 않고 사용자에게 알릴 수 있는 팝업을 띄우도록 함.
                        UIOpener.OpenMessageBox("CLASH_CO_INVALID", MsgPopup.ButtonFlag.OK, () => { });
                    }
                });
        }

        public void OnAutoBattleButtonPressed()
        {
            UIOpener.OpenLoadingUI("tdIncident/autoFinish");
            FuncDispatcher.Inst.CPIncidentAutoFinishBattle(_openID,
                l3FuncRes =>
                {
                    UIOpener.CloseLoadingUI("tdIncident/autoFinish");
                    if (l3FuncRes.IsOK())
                    {
                        var result = l3FuncRes.FuncResFromL3Res<TDIncidentAutoFinish>();
                        Contexts.World.ApplyChanges(result);
                        UIOpener.OpenCommonValuPopupUI(result.addValuResults);
                    }
                }
            );
        }

        public void OnFinishBattleButtonPressed()
        {
            UIOpener.OpenLoadingUI("tdIncident/finishBattleV2");
            // Finish is sent for the open id recorded at battle start, which can differ from the
            // current _openID if the loop changed during the battle.
            FuncDispatcher.Inst.IncidentFinishBattleV2(_btlOpenID, new IncidentBattle(),
                l3FuncRes =>
                {
                    UIOpener.CloseLoadingUI("tdIncident/finishBattleV2");
                    if (l3FuncRes.IsOK())
                    {
                        var result = l3FuncRes.FuncResFromL3Res<TDIncidentFinishBattle>();
                        Contexts.World.ApplyChanges(result);
                        UIOpener.OpenCommonValuPopupUI(result.addValuResults);
                    }
                    else if (l3FuncRes.fec == "CONTOPEN_INVALID")
                    {
                        // 유저가 전투중 Contents된 경우 CONTOPEN_INVALID에러가 내려옴.
                        UIOpener.OpenMessageBox("CLASH_CO_INVALID", MsgPopup.ButtonFlag.OK, () => { });
                    }

                    // The recorded battle is cleared whatever the outcome, so the Finish button is
                    // disabled after any reply.
                    TestFinishBattle();
                }
            );
        }

        public void OnAddButtonPressed()
        {
            UIOpener.OpenLoadingUI("tdIncident/addCountV2");
            var cmTypeID = Contexts.Start.GetContOpenEntity(_feature, _instID).startContOpenHashObj.Obj.cmTypeID;
            // cmTypeID is read at press time from the bound entity and sent together with the
            // current open id.
            FuncDispatcher.Inst.IncidentAddCount(cmTypeID, _openID, 10, 
                (l3FuncRes) =>
                {
                    UIOpener.CloseLoadingUI("tdIncident/addCountV2");
                    if (l3FuncRes.IsOK())
                    {
                        var result = l3FuncRes.FuncResFromL3Res<TDIncidentAddCount>();
                        Contexts.World.ApplyChanges(result);
                        // Stores the returned add count in the world for the room and open id
                        // given in the reply.
                        Contexts.World.SetRoomIncidentAddCount(result.roomID, result.openID, result.addCount);
                    }
                }
            );
        }

        private void UpdateFinishButton()
        {
            FinishButton.Interactable = _btlOpenID != null;
        }

        void Update()
        {
            // Runs every frame; in the None state the remaining time stays 0, so the label is left
            // unchanged.
            var currT = Contexts.Start.startGameTime.Value;
            var rt = 0.0;
            switch (_timeState)
            {
                case global::Start.ContOpen.TimeState.Pre:
                case global::Start.ContOpen.TimeState.Active:
                case global::Start.ContOpen.TimeState.Post:
                    rt = _timePivot - currT;
                    break;
                case global::Start.ContOpen.TimeState.None:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Only a positive remaining time is drawn; for example, a pivot of 1000 and a game
            // time of 940 give 60. Once the pivot passes, the last shown value stays until the
            // next time-state change resets the label.
            if (rt > 0)
            {
                TimeValueText.text =
                    TextFormatter.FormatTimeString(rt, TextFormatter.TimeFormat.LSTimeFormat_HMS);
            }
        }

        public void OnStartContOpenHashObj(StartEntity entity, string hash, ContOpen obj)
        {
            // Hash-object and time-state changes both rebuild all the labels from the entity.
            SetContOpenInfo(entity);
            UpdateAddState();
        }

        public void OnStartContOpenTimeState(StartEntity entity, Start.ContOpen.TimeState timeState, int loopIdx, double prT, double stT,
            double edT, double poT)
        {
            SetContOpenInfo(entity);
            UpdateAddState();
        }

        public void OnWorldContOpenAnyPlayCount(WorldEntity entity, int value)
        {
            // Play-count changes from entities without an open id are ignored; the others refresh
            // only the row whose open id matches.
            if (entity.hasWorldContOpenOpenID == false)
            {
                return;
            }

            var hash = entity.worldContOpenOpenID.Value;
            if (hash == _openID)
            {
                UpdatePlayCount();
            }
        }

        public void OnWorldIncidentAnyAdd(WorldEntity entity, string openID, int count)
        {
            // An expired row has no open id and keeps its NOT_ACTIVE play count text.
            if (_openID != null)
            {
                UpdatePlayCount();
            }
            // The add label is refreshed on every incident-add event, whichever open id that event
            // reports.
            UpdateAddState();
        }
    }
}
