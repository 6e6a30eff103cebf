/*
 * Drives one world-map gate for a timed clash dungeon, which opens only after the matching assault
 * is cleared. Init binds it to a content-open instance, derives the open ID from the feature,
 * instance ID and loop index, and sets the animator to Open or Close. The gate listens for
 * assault-cleared events from Start until OnDestroy and re-evaluates that state each time. OnClick
 * stops at the first failing check, in this order: the dungeon_clash unlock, an Active time state,
 * assault cleared, and clash not yet cleared. Only then does it move the map, open the clash popup
 * for the instance and play a sound.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using FF;
using FF.GameOpera.JsonObject;
using GameData.JsonObject;
using Controllers;
using Start.ContOpen;

namespace UI.WorldMap {
    public class ClashDungeonGate : MonoBehaviour, IAssaultClearedEventHandler {
        public GameEnums.Region Region;
        ContOpenFeat _feature;
        string _instID;
        string _openID;

        public UnityEvent ExpiredClashDungeonGateClicked;

        /// <summary>
        /// The last animator state chosen by UpdateState; true when the assault is cleared.
        /// </summary>
        bool _isOpen;
        /// <summary>
        /// Guards OnEnable so no trigger fires before an instance is bound.
        /// </summary>
        bool _isInitialized;

        public Animator Animator;
        public ExpectationMapManager Manager;

        public void Start() {
            GameInst.EventManager.StartListening<IAssaultClearedEventHandler>(gameObject);
        }

        public void OnDestroy() {
            GameInst.EventManager.StopListening<IAssaultClearedEventHandler>(gameObject);
        }

        public void Init(string instID) {
            _feature = ContOpenFeat.GDTimedDgn;
            _instID = instID;

            var startEntity = Contexts.Start.GetContOpenEntity(_feature, instID);
            var timeState = startEntity.startContOpenTimeState;
            var contOpen = startEntity.ContOpen;

            _openID = ContOpenBase.OpenIDFor(contOpen.Feature, contOpen.instID, timeState.LoopIdx);
            _isInitialized = true;
            UpdateState();
        }

        void OnEnable() {
            if (!_isInitialized) {
                return;
            }
            // Reapplies the stored state after re-enabling, so the Animator plays Open or Close
            // again.
            Animator.SetTrigger(_isOpen ? "Open" : "Close");
        }

        void UpdateState() {
            var contOpen = GetContOpenEntity().ContOpen;
            var gdRAC = Contexts.GameData.Get<RoomAssaultClash>(contOpen.cmTypeID);
            bool isRoomAssaultCleared = Contexts.World.IsRacAssaultCleared(gdRAC.id, _openID);

            if (isRoomAssaultCleared) {
                this._isOpen = true;
                Animator.SetTrigger("Open");
            }
            else {
                this._isOpen = false;
                Animator.SetTrigger("Close");
            }
        }

        StartEntity GetContOpenEntity() {
            return Contexts.Start.GetContOpenEntity(_feature, _instID);
        }

        public void OnClick() {
            if (!Contexts.World.IsUnlocked("dungeon_clash")) {
                UIOpener.OpenRequireUnlockToastMessage("dungeon_clash");
                return;
            }

            var startEntity = Contexts.Start.GetContOpenEntity(_feature, _instID);
            var timeState = startEntity.startContOpenTimeState;

            if (timeState.TimeState != TimeState.Active) {
                ExpiredClashDungeonGateClicked.Invoke();
                return;
            }
            
            var contOpen = startEntity.ContOpen;
            var worldRACE = Contexts.World.GetRoomAssaultClashEntity(contOpen.cmTypeID);
            // Unlike UpdateState, this asks the world RoomAssaultClash entity rather than
            // Contexts.World with the game-data id.
            if (!worldRACE.IsRacAssaultCleared(_openID)) {
                UIOpener.OpenToastMessage("POPUP_CLASH_DUNGEON_NotOpen");
                return;
            }
            
            if (worldRACE.IsRacClashCleared(_openID)) {
                UIOpener.OpenToastMessage("POPUP_DUNGEON_CLASH_CLEAR");
                return;
            }

            this.Manager.MoveToLandMark(EExpectaionType.CLASH);
            UIOpener.OpenMenuUI("ui_clash", "ClashDungeonPopup", (createdObj) => {
                var popup = createdObj.GetComponent<ClashDungeonPopup>();
                popup.Init(_instID);
            });
            AudioController.PlaySFX("UI/UI_CLASH_POPUP", false);
        }

        /// <summary>
        /// Reached through the IAssaultClearedEventHandler registration made in Start; re-reading
        /// the cleared state lets the gate animate open without a rebuild.
        /// </summary>
        public void OnAssaultClearedEvent() {
            UpdateState();
        }
    }
}
