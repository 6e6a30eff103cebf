/*
 * Skip offer popup: Init shows the stage a skip would reach, computed from the clear data of the
 * last cleared stage, and the skip button opens the confirmation popup. Both cancel and the back
 * button clear the whole menu UI stack.
 */
using FF;
using FF.GameOpera.JsonObject;
using FENVOLIA.Backend;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class NightmareDungeonSkip : T1MenuUI
    {
        ///////////////////////////////////////////////////////////////////
        public Text SubTitle;

        /// <summary>
        /// Current open instance, stored by Init.
        /// </summary>
        protected FF.GameOpera.JsonObject.ContOpenInst _coInst;

        public void Init()
        {
            _coInst = Contexts.World.GetNightmareInstForNow();

            var nightmare = Contexts.World.worldNightmareNightmare.Value;
            var roomJson = Contexts.GameData.Get<GameData.JsonObject.NightmareStageClear>(nightmare.lastClearStage);

            int minSkipStage = Contexts.World.GetNightmareSkipStage(roomJson);

            SubTitle.text = Contexts.Meta.TextService.Get("NIGHTMARE_STEP", minSkipStage);
        }

        public override void OnAndroidBackButton()
        {
            // The back button acts like cancel and clears the whole menu stack instead of closing
            // only this popup.
            GameInst.EventManager.TriggerEvent<IClearMenuUIStackEventHandler>(
                    (x, y) => x.ClearMenuUIStack());
        }

        public void OnClickNightmareSkipButton()
        {
            UIOpener.OpenMenuUI("ui_nightmare", "DungeonNightmareSkipEnterPopup",
                (go) =>
                {

                    var popup = go.GetComponent<NightmareDungeonSkipEnter>();
                    popup.Init();
                    // When the confirmation raises its close event, this offer closes as well.
                    popup.CloseWithoutSkipEvent += (object sender, System.EventArgs args) => { this.Close(); };
                });
        }

        public void OnClickCancelButton()
        {
            //skip전 현재 단계 보상 팝업 버리고 close
            GameInst.EventManager.TriggerEvent<IClearMenuUIStackEventHandler>(
                    (x, y) => x.ClearMenuUIStack());
        }
    }
}
