using System;
using System.Collections.Generic;
using FENVOLIA.Backend;
using FF;
using FF.Res;
using FF.GameOpera.JsonObject;
using FF.Events;
using FF.Common;
using FF.GameInst;
using static UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Sirenix.OdinInspector;
using GameEnums;

namespace UI {
    public class IncidentDungeonMenu : T1MenuUI, IWorldIncidentEventHandler {
        public Text RemainTimeText;
        Color _red = new Color32(255, 104, 075, 255);
        Color _white = new Color32(219, 217, 211, 255);

        Start.ContOpen.TimeState _timeState;
        double _timePivot = 0;

        //event type key, instantiate id value
        Dictionary<string, string> _openIDDic = new Dictionary<string, string>();

        FF.GameOpera.JsonObject.ContOpenInst _coInst;

        protected override void Start() {
            base.Start();
            EventManager.StartListening<IWorldIncidentEventHandler>(this.gameObject);

            RefreshUI(false);
        }

        /// <summary>
        /// Rebuilds the prefix-to-openID map for the three incident dungeons, then takes the
        /// countdown pivot from the "inci_dps_gold" instance only. Pass false to skip the update
        /// toast, as Start does.
        /// </summary>
        public void RefreshUI(bool toast = true) {
            // Cleared first because Add throws on a duplicate key, so a second refresh would fail
            // without it.
            _openIDDic.Clear();

            ContOpenInst coInst1 = Contexts.Start.GetOpenInstWithInstPrefix(
                null, ContOpenFeat.GDTimedDgn, "inci_slime_crystal", Contexts.Start.startGameTime.Value);
            _openIDDic.Add("inci_slime_crystal", coInst1.openID);

            ContOpenInst coInst2 = Contexts.Start.GetOpenInstWithInstPrefix(
                null, ContOpenFeat.GDTimedDgn, "inci_dps_gold", Contexts.Start.startGameTime.Value);
            _openIDDic.Add("inci_dps_gold", coInst2.openID);

            ContOpenInst coInst3 = Contexts.Start.GetOpenInstWithInstPrefix(
                null, ContOpenFeat.GDTimedDgn, "inci_def_essence", Contexts.Start.startGameTime.Value);
            _openIDDic.Add("inci_def_essence", coInst3.openID);

            // The countdown shown in Update follows this gold dungeon instance, so all three
            // buttons share one timer.
            _coInst = Contexts.Start.GetOpenInstWithInstPrefix(
                null, ContOpenFeat.GDTimedDgn, "inci_dps_gold", Contexts.Start.startGameTime.Value);

            var tsc = Contexts.Start.GetContOpenEntity(ContOpenFeat.GDTimedDgn, _coInst.oContOpen.instID).startContOpenTimeState;

            _timeState = tsc.TimeState;
            // NotOccur leaves _timePivot at its previous value; only the three listed states move
            // it.
            if(_timeState != global::Start.ContOpen.TimeState.None) {
                switch(_timeState) {
                    case global::Start.ContOpen.TimeState.Pre:
                        _timePivot = tsc.StartT;
                    break;

                    case global::Start.ContOpen.TimeState.Active:
                        _timePivot = tsc.EndT;
                    break;

                    case global::Start.ContOpen.TimeState.None:
                        _timePivot = tsc.PostT;
                    break;
                }
            }

            if (toast) {
                UIOpener.OpenToastMessage(
                    "POPUP_DUNGEON_INFO_UPDATE");
            }
        }

        public override void OnAndroidBackButton() {
            Close();
        }

        public void OnClickSlimeDungeonButton() {

            ContOpenInst coInst1 = Contexts.Start.GetOpenInstWithInstPrefix(
                null, ContOpenFeat.GDTimedDgn, "inci_slime_crystal", Contexts.Start.startGameTime.Value);
            // A differing openID means the event instance rolled over since the last refresh, so
            // the menu refreshes and toasts instead of opening a stale lobby.
            if(_openIDDic["inci_slime_crystal"].CompareTo(coInst1.openID) != 0) {
                RefreshUI();
                return;
            }

            OpenIncidentDungeonLobby("inci_slime_crystal");
        }

        public void OnClickDpsDungeonButton() {

            ContOpenInst coInst2 = Contexts.Start.GetOpenInstWithInstPrefix(
                null, ContOpenFeat.GDTimedDgn, "inci_dps_gold", Contexts.Start.startGameTime.Value);
            if (_openIDDic["inci_dps_gold"].CompareTo(coInst2.openID) != 0) {
                RefreshUI();
                return;
            }

            OpenIncidentDungeonLobby("inci_dps_gold");
        }

        public void OnClickDefDungeonButton() {

            ContOpenInst coInst3 = Contexts.Start.GetOpenInstWithInstPrefix(
                null, ContOpenFeat.GDTimedDgn, "inci_def_essence", Contexts.Start.startGameTime.Value);
            if (_openIDDic["inci_def_essence"].CompareTo(coInst3.openID) != 0) {
                RefreshUI();
                return;
            }

            OpenIncidentDungeonLobby("inci_def_essence");
        }

        void OpenIncidentDungeonLobby(string instIDPrefix) {

            // The lobby receives the prefix rather than the openID and resolves the current
            // instance itself.
            UIOpener.OpenMenuUI(
                "ui_incident", "DungeonSub", go => {
        
                    go.GetComponent<IncidentDungeonLobby>().Init(instIDPrefix);
            });
        }

        /// <summary>
        /// Runs every frame. Colour is only assigned when it changes, but the text is reformatted
        /// every frame.
        /// </summary>
        void Update()
        {
            double leftTime = 0;

            // Before the first refresh leftTime stays 0, which shows the red style.
            if(_coInst != null) {
                leftTime = _coInst.GetTimeLeft(Contexts.Start.GameTime);
            }

            // Red marks the final hour: 3600 seconds left or fewer turns red, and 3601 stays
            // white.
            if (leftTime > 3600 && RemainTimeText.color != _white) {
                RemainTimeText.color = _white;
            } else if (leftTime <= 3600 && RemainTimeText.color != _red) {
                RemainTimeText.color = _red;
            }

            var remainTimeStr = Utilities.TextFormatter.FormatTimeStringByInGame(leftTime);
            RemainTimeText.text = remainTimeStr;
        }

        protected override void OnDestroy() {
            base.OnDestroy();
            EventManager.StopListening<IWorldIncidentEventHandler>(this.gameObject);
            _openIDDic = null;
        }
    }
}
