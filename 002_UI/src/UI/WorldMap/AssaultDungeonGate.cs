/*
 * Drives one clickable world-map gate for a timed assault dungeon. Init binds the gate to a
 * content-open instance of the timed-dungeon feature and derives its open ID from the feature,
 * instance ID and current loop index. OnClick re-reads that instance and stops at the first
 * failing check, in this order: the dungeon_assault unlock, an Active time state, and the assault
 * for this open ID not yet cleared. Each failure ends in a toast or the expired event. Passing all
 * three moves the map to the assault landmark, opens the assault popup for the instance and plays
 * a sound.
 */
using UnityEngine;
using UnityEngine.Events;
using FF;
using FF.GameOpera.JsonObject;
using GameData.JsonObject;
using Controllers;
using Start.ContOpen;

namespace UI.WorldMap {
    public class AssaultDungeonGate : MonoBehaviour {
        public GameEnums.Region Region;
        ContOpenFeat _feature;
        string _instID;
        /// <summary>
        /// Fixed at Init from the loop index at that time; OnClick reuses it rather than
        /// recomputing it.
        /// </summary>
        string _openID;

        public UnityEvent ExpiredAssaultDungeonGateClicked;
        /// <summary>
        /// Assigned by AssaultDungeonGateManager.Start; OnClick needs it once all checks pass.
        /// </summary>
        public ExpectationMapManager Manager;

        public void Init(string instID) {
            _feature = ContOpenFeat.GDTimedDgn;
            _instID = instID;

            var startEntity = Contexts.Start.GetContOpenEntity(_feature, instID);
            var timeState = startEntity.startContOpenTimeState;
            var contOpen = startEntity.ContOpen;
            _openID = ContOpenBase.OpenIDFor(contOpen.Feature, contOpen.instID, timeState.LoopIdx);
            UpdateState();
        }

        void UpdateState() {
            var contOpen = GetContOpenEntity().ContOpen;
            var worldRACE = Contexts.World.GetRoomAssaultClashEntity(contOpen.cmTypeID);
            bool cleared = worldRACE.IsRacAssaultCleared(_openID);
        }

        StartEntity GetContOpenEntity() {
            return Contexts.Start.GetContOpenEntity(_feature, _instID);
        }

        public void OnClick() {
            if (!Contexts.World.IsUnlocked("dungeon_assault")) {
                UIOpener.OpenRequireUnlockToastMessage("dungeon_assault");
                return;
            }

            var startEntity = Contexts.Start.GetContOpenEntity(_feature, _instID);
            var timeState = startEntity.startContOpenTimeState;

            if (timeState.TimeState != TimeState.Active) {
                ExpiredAssaultDungeonGateClicked.Invoke();
                return;
            }
            
            var contOpen = startEntity.ContOpen;
            var worldRACE = Contexts.World.GetRoomAssaultClashEntity(contOpen.cmTypeID);
            bool cleared = worldRACE.IsRacAssaultCleared(_openID);
            if (cleared) {
                UIOpener.OpenToastMessage("POPUP_DUNGEON_ASSAULT_CLEAR");
                return;
            }
            
            this.Manager.MoveToLandMark(EExpectaionType.ASSAULT);
            UIOpener.OpenMenuUI("ui_assault", "AssaultDungeonPopup", (createdObj) => {
                var popup = createdObj.GetComponent<AssaultDungeonPopup>();
                popup.Init(_instID);
            });
            AudioController.PlaySFX("UI/UI_AMBUSH_POPUP", false);
        }
    }
}
