using System;
using FF;
using FF.GameOpera.JsonObject;
using FF.Res;
using GameData.JsonObject;
using Log;
using FENVOLIA.Backend;
using UnityEngine;
using UnityEngine.UI;
using Utilities;
using Random = UnityEngine.Random;

namespace UI.ContTest
{
    public partial class ContTestBattleAssaultClashInst : MonoBehaviour
    {
        /// <summary>
        /// One assault or clash row in the panel: a name, its UI location id, a status label, and
        /// buttons that start or finish play through server calls or start the battle.
        /// </summary>
        [Serializable]
        public class RoomPlayState
        {
            public Text Name;
            public Text UILoc;

            public Text PlayCount;
            public AnimationButton PlayAPIButton;
            public AnimationButton FinishAPIButton;

            public AnimationButton PlayBattleButton;
        }

        private ContOpenFeat _feature;
        private string _instID;

        /// <summary>
        /// Null while the schedule is in WAIT_START; every assault and clash status and button
        /// checks this first and shows NOT_OPEN or stays disabled.
        /// </summary>
        private string _openID; // Current Opened Instance ID

        public string InstID => _instID;

        public Text OpenIDText;

        private StartEntity GetContOpenEntity()
        {
            return Contexts.Start.GetContOpenEntity(_feature, _instID);
        }

        /// <summary>
        /// Start and finish buttons are enabled only in IN_CLEAR; OPENED and POST_CLOSE only show a
        /// countdown.
        /// </summary>
        private bool IsTimeActive => _timeState == Start.ContOpen.TimeState.Active;

        /// <summary>
        /// Set from the request's openID after a successful start, and cleared after every finish
        /// reply, success or failure, so a failed finish does not leave the panel stuck in battle.
        /// </summary>
        private bool IsInBattle => !string.IsNullOrEmpty(_btlOpenID);

        /// <summary>
        /// Entry point for this panel. It clears any earlier battle id before reading state, so an
        /// in-battle flag from a previous instance cannot carry over.
        /// </summary>
        public void SetupAssaultClash(string instID)
        {
            _feature = ContOpenFeat.GDTimedDgn;
            _instID = instID;
            _btlOpenID = null;

            var entity = Contexts.Start.GetContOpenEntity(_feature, instID);
            SetContOpenInfo(entity);
        }

        private Start.ContOpen.TimeState _timeState;
        private double _timePivot;
        public Text TimeStateText;
        public Text TimeValueText;

        public Text SelValueText;

        [SerializeField]
        public RoomPlayState AssaultState;
        [SerializeField]
        public RoomPlayState ClashState;

        private void SetContOpenInfo(StartEntity coE)
        {
            var ctOpen = coE.ContOpen;
            var racJO = Contexts.GameData.Get<RoomAssaultClash>(ctOpen.cmTypeID);

            var assaultRoom = racJO.AssaultRoom;
            AssaultState.Name.text = assaultRoom.NameText;
            AssaultState.UILoc.text = assaultRoom.id;

            var clashRoom = racJO.ClashRoom;
            ClashState.Name.text = clashRoom.NameText;
            ClashState.UILoc.text = clashRoom.id;

            var timeState = coE.startContOpenTimeState;
            TimeStateText.text = "[" + timeState.TimeState + "]";
            TimeValueText.text = "";

            _timeState = timeState.TimeState;
            // The open id depends on the loop index, so it exists only once the schedule has left
            // WAIT_START.
            if (_timeState != Start.ContOpen.TimeState.None)
            {
                var openID = ContOpenBase.OpenIDFor(ctOpen.Feature, ctOpen.instID, timeState.LoopIdx);
                OpenIDText.text = openID;
                
                // The pivot is the next boundary for this state, so the countdown is always pivot
                // minus game time. Any new TimeState value must be added both here and in Update,
                // or it throws.
                switch (_timeState)
                {
                    case Start.ContOpen.TimeState.Pre:
                        _timePivot = timeState.StartT;
                        break;
                    case Start.ContOpen.TimeState.Active:
                        _timePivot = timeState.EndT;
                        break;
                    case Start.ContOpen.TimeState.Post:
                        _timePivot = timeState.PostT;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                _openID = openID;
            }
            else
            {
                OpenIDText.text = $"{ctOpen.Feature} - {ctOpen.instID}";
                _openID = null;
            }

            UpdateAllStates();
        }

        /// <summary>
        /// Status order: NOT_OPEN, then NEED_SEL until a selection value exists, then OPEN or
        /// CLEARED.
        /// </summary>
        void UpdateAssaultState()
        {
            var ctOpen = GetContOpenEntity().ContOpen;
            var racE = Contexts.World.GetRoomAssaultClashEntity(ctOpen.cmTypeID);
            
            string rsText;
            if (!string.IsNullOrEmpty(_openID))
            {
                var hasSelVal = racE.IsRacSelValSet(_openID);
                if (hasSelVal)
                {
                    var isCleared = racE.IsRacAssaultCleared(_openID);
                    rsText = isCleared ? "CLEARED" : "OPEN";
                }
                else
                {
                    rsText = "NEED_SEL";
                }
            }
            else
            {
                rsText = "NOT_OPEN";
            }
            AssaultState.PlayCount.text = rsText;
        }

        /// <summary>
        /// Clash is gated on assault: it reads ASSAULT_NOT_CLEARED until assault is cleared, and
        /// its own clear takes priority over that.
        /// </summary>
        void UpdateClashState()
        {
            var ctOpen = GetContOpenEntity().ContOpen;
            var racE = Contexts.World.GetRoomAssaultClashEntity(ctOpen.cmTypeID);
            
            string rsText;
            if (!string.IsNullOrEmpty(_openID))
            {
                var isClashCleared = racE.IsRacClashCleared(_openID);
                if (isClashCleared)
                {
                    rsText = "CLEARED";
                }
                else
                {
                    var isAssaultCleared = racE.IsRacAssaultCleared(_openID);
                    rsText = isAssaultCleared ? "OPEN" : "ASSAULT_NOT_CLEARED";
                }
            }
            else
            {
                rsText = "NOT_OPEN";
            }
            ClashState.PlayCount.text = rsText;
        }

        public void OnOpenAssaultButtonPressed()
        {
            var coE = GetContOpenEntity();
            var ctOpen = coE.ContOpen;
            var racJO = Contexts.GameData.Get<RoomAssaultClash>(ctOpen.cmTypeID);
            var racE = Contexts.World.GetRoomAssaultClashEntity(ctOpen.cmTypeID);
            // The toast reads the selection value inside the callback, after the call has had its
            // chance to set it. The value is read from racE, which was captured before the call.
            Contexts.World.CallOpenAssaultIfNotYet(racJO.id, _openID, () =>
            {
                UpdateAllStates();
                UIOpener.OpenToastMessage($"[TEST] 레벨 스케일링 기준 값 설정 = {racE.GetRacSelVal(_openID)}");
            });
        }

        public void OnAssaultStartAPIButtonPressed()
        {
            CallStartPlayAssault(false, res =>
            {
                var cont = Contexts.GameData.Get<RoomAssaultClash>(res.racID);
                var msg = $"[TEST] 전투 시작 - {res.racID} - {cont.AssaultRoom.NameText}";
                UIOpener.OpenToastMessage(msg);
            });
        }

        public void OnAssaultStartBattleButtonPressed()
        {
            CallStartPlayAssault(false, ProcessStartAssaultBattle);
        }

        private void ProcessStartAssaultBattle(TDACStartAssault res)
        {
            UIOpener.OpenToastMessage("TODO: Implement Assault Battle.");
        }

        public void OnClashStartAPIButtonPressed()
        {
            CallStartPlayClash(false, res =>
            {
                var cont = Contexts.GameData.Get<RoomAssaultClash>(res.racID);
                var msg = $"[TEST] 전투 시작 - {res.racID} - {cont.ClashRoom.NameText}";
                UIOpener.OpenToastMessage(msg);
            });
        }

        public void OnClashStartBattleButtonPressed()
        {
            CallStartPlayClash(false, ProcessStartClashBattle);
        }

        private void ProcessStartClashBattle(TDACStartClash res)
        {
            UIOpener.OpenToastMessage("TODO: Implement Clash Battle.");
        }

        public void OnTestResetButtonPressed()
        {
            var coE = GetContOpenEntity();
            var ctOpen = coE.ContOpen;
            Contexts.World.CallTestResetAssaultClash(ctOpen.cmTypeID, _openID, () =>
            {
                UIOpener.OpenToastMessage("Reset Done");
                // Unity's overloaded bool turns false once the panel is destroyed, so the callback
                // does not refresh UI objects that have already been destroyed.
                if (this)
                {
                    UpdateAllStates();
                }
            });
        }

        private string _btlOpenID;

        /// <summary>
        /// Start replies must close the loading UI under the same key the caller opened. Only
        /// CONTOPEN_INVALID gets a message; any other failure just closes the loader and leaves
        /// state unchanged.
        /// </summary>
        private void L3Ret_TDACStartAssault(L3FuncRes l3FuncRes, FF.Param.TDACStartAssault prmFunc,
            Action<TDACStartAssault> callback)
        {
            UIOpener.CloseLoadingUI("tdAssaultClash/startAssault");
            if (l3FuncRes.IsOK())
            {
                var res = l3FuncRes.FuncResFromL3Res<TDACStartAssault>();
                // Server changes are applied before the seed and battle id are stored and the
                // buttons refreshed, so the callback sees updated world state.
                Contexts.World.ApplyChanges(res);
                // The battle random stream is seeded from the server value, so the client rolls
                // the same sequence the server expects.
                Contexts.Meta.RandomService.SetSeed("AssaultBattle", res.seed);
                _btlOpenID = prmFunc.openID;
                UpdateAllStates();
                callback.Invoke(res);
            }
            else if (l3FuncRes.fec == "CONTOPEN_INVALID")
            {
                UIOpener.OpenMessageBox("CLASH_CO_INVALID", MsgPopup.ButtonFlag.OK, () => {});
            }
        }

        private void L3Ret_TDACStartClash(L3FuncRes l3FuncRes, FF.Param.TDACStartClash prmFunc,
            Action<TDACStartClash> callback)
        {
            UIOpener.CloseLoadingUI("tdAssaultClash/startClash");
            if (l3FuncRes.IsOK())
            {
                var res = l3FuncRes.FuncResFromL3Res<TDACStartClash>();
                Contexts.World.ApplyChanges(res);
                Contexts.Meta.RandomService.SetSeed("ClashBattle", res.seed);
                _btlOpenID = prmFunc.openID;
                UpdateAllStates();
                callback.Invoke(res);
            }
            else if (l3FuncRes.fec == "CONTOPEN_INVALID")
            {
                UIOpener.OpenMessageBox("CLASH_CO_INVALID", MsgPopup.ButtonFlag.OK, () => {});
            }
        }

        private void L3Ret_TDACFinishAssault(L3FuncRes l3FuncRes)
        {
            UIOpener.CloseLoadingUI("tdAssaultClash/finishAssault");
            if (l3FuncRes.IsOK())
            {
                var res = l3FuncRes.FuncResFromL3Res<TDACFinishAssault>();
                Contexts.World.ApplyChanges(res);
                Contexts.World.SetRacAssaultCleared(res.racID, res.openID);
                UIOpener.OpenCommonValuPopupUI(res.addValuResults);
            }
            else if (l3FuncRes.fec == "CONTOPEN_INVALID")
            {
                UIOpener.OpenMessageBox("CLASH_CO_INVALID", MsgPopup.ButtonFlag.OK, () => {});
            }
            
            _btlOpenID = null;
            UpdateAllStates();
        }

        private void L3Ret_TDACFinishClash(L3FuncRes l3FuncRes)
        {
            UIOpener.CloseLoadingUI("tdAssaultClash/finishClash");
            if (l3FuncRes.IsOK())
            {
                // The reply is parsed as the assault finish type on the clash path too, so the
                // clash finish relies on its racID, openID and addValuResults fields.
                var res = l3FuncRes.FuncResFromL3Res<TDACFinishAssault>();
                Contexts.World.ApplyChanges(res);
                Contexts.World.SetRacClashCleared(res.racID, res.openID);
                UIOpener.OpenCommonValuPopupUI(res.addValuResults);
            }
            else if (l3FuncRes.fec == "CONTOPEN_INVALID")
            {
                UIOpener.OpenMessageBox("CLASH_CO_INVALID", MsgPopup.ButtonFlag.OK, () => {});
            }
            
            _btlOpenID = null;
            UpdateAllStates();
        }

        private void UpdateAllStates()
        {
            UpdateSelValueState();
            UpdateAssaultState();
            UpdateClashState();

            UpdateAllButtonStates();
        }

        void UpdateSelValueState()
        {
            var ctOpen = GetContOpenEntity().ContOpen;
            var racE = Contexts.World.GetRoomAssaultClashEntity(ctOpen.cmTypeID);
            
            var selVal = racE.GetRacSelVal(_openID);
            // Zero is treated as not set; the buttons use IsRacSelValSet, so the two can disagree
            // if a real value is zero.
            SelValueText.text = selVal == 0 ? "NOT_SET" : $"{selVal} selected.";
        }

        public AnimationButton SetSelValueButton;
        public AnimationButton ResetButton;

        /// <summary>
        /// Button states move through four stages: not open (all off), no selection (only set
        /// selection), assault (assault start and finish), and clash (clash start and finish until
        /// cleared). Inside a stage, start and finish are exclusive through IsInBattle.
        /// </summary>
        void UpdateAllButtonStates()
        {
            var coE = GetContOpenEntity();
            var ctOpen = coE.ContOpen;
            var racJO = Contexts.GameData.Get<RoomAssaultClash>(ctOpen.cmTypeID);
            var racE = Contexts.World.GetRoomAssaultClashEntity(ctOpen.cmTypeID);
            
            if (string.IsNullOrEmpty(_openID))
            {
                AssaultState.PlayAPIButton.Interactable = false;
                AssaultState.FinishAPIButton.Interactable = false;
                AssaultState.PlayBattleButton.Interactable = false;
                ClashState.PlayAPIButton.Interactable = false;
                ClashState.FinishAPIButton.Interactable = false;
                ClashState.PlayBattleButton.Interactable = false;
                ResetButton.Interactable = false;
                SetSelValueButton.Interactable = false;
                return;
            }

            var hasSelVal = racE.IsRacSelValSet(_openID);
            var isAssaultClr = Contexts.World.IsRacAssaultCleared(racJO.id, _openID);
            var isClashClr = Contexts.World.IsRacClashCleared(racJO.id, _openID);

            if (!hasSelVal)
            {
                AssaultState.PlayAPIButton.Interactable = false;
                AssaultState.FinishAPIButton.Interactable = false;
                AssaultState.PlayBattleButton.Interactable = false;
                ClashState.PlayAPIButton.Interactable = false;
                ClashState.FinishAPIButton.Interactable = false;
                ClashState.PlayBattleButton.Interactable = false;
                SetSelValueButton.Interactable = true;
            }
            else if (!isAssaultClr)
            {
                AssaultState.PlayAPIButton.Interactable = IsTimeActive && !IsInBattle;
                AssaultState.FinishAPIButton.Interactable = IsTimeActive && IsInBattle;
                AssaultState.PlayBattleButton.Interactable = IsTimeActive && !IsInBattle;
                ClashState.PlayAPIButton.Interactable = false;
                ClashState.FinishAPIButton.Interactable = false;
                ClashState.PlayBattleButton.Interactable = false;
                SetSelValueButton.Interactable = false;
            }
            else
            {
                AssaultState.PlayAPIButton.Interactable = false;
                AssaultState.FinishAPIButton.Interactable = false;
                AssaultState.PlayBattleButton.Interactable = false;
                ClashState.PlayAPIButton.Interactable = IsTimeActive && !isClashClr && !IsInBattle;
                ClashState.FinishAPIButton.Interactable = IsTimeActive && !isClashClr && IsInBattle;
                ClashState.PlayBattleButton.Interactable = IsTimeActive && !isClashClr && !IsInBattle;
                SetSelValueButton.Interactable = false;
            }
            
            // Reset is offered whenever there is any progress to clear, whatever the time state.
            ResetButton.Interactable = hasSelVal || isAssaultClr || isClashClr;
        }

        private void Update()
        {
            var gameTime = Contexts.Start.startGameTime.Value;
            double timeRemain = 0;
            switch (_timeState)
            {
                case Start.ContOpen.TimeState.None:
                    break;
                case Start.ContOpen.TimeState.Pre:
                case Start.ContOpen.TimeState.Active:
                case Start.ContOpen.TimeState.Post:
                    timeRemain = _timePivot - gameTime;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Once the boundary passes, the text keeps its last value rather than showing zero or
            // a negative time.
            if (timeRemain > 0)
            {
                TimeValueText.text = TextFormatter.FormatTimeString(timeRemain);                
            }
        }
    }
}
