/*
 * Info popup for a timed clash instance that shows the time left, redrawn every frame from the end
 * time taken in Init. Entering closes this popup, then opens the lobby only if the instance is
 * still Active; otherwise it shows a toast and raises the clash-updated event so its handlers
 * refresh.
 */
using FF.GameOpera.JsonObject;
using Start.ContOpen;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Utilities;

namespace UI
{
    public class ClashDungeonPopup : T1MenuUI
    {
        private ContOpenFeat _feature;
        private string _instID;
        /// <summary>
        /// End time of the state read in Init; later state changes show only after Init runs again.
        /// </summary>
        private double _endTime;

        /// <summary>
        /// The text colour is compared with these before it is set, so it is reassigned only when
        /// it changes.
        /// </summary>
        private Color _red = new Color32(0xFF, 0x68, 0x4B, 0xFF);
        private Color _white = new Color32(0xDB, 0xD9, 0xD3, 0xFF);

        public Text RemainTimeText;

        public override void OnAndroidBackButton()
        {
            Close();
        }

        public void OnClickEnterButton()
        {
            // The popup closes first, so it is gone in both branches.
            Close();
            var contOpenEntity = Contexts.Start.GetContOpenEntity(_feature, _instID);
            // Entry is allowed only while the instance is open (as its gate requires); any other
            // state refreshes the clash views.
            if (contOpenEntity.TimeState != TimeState.Active)
            {
                FF.UIOpener.OpenToastMessage("POPUP_DUNGEON_INFO_UPDATE");
                FF.GameInst.EventManager.TriggerEvent<IClashUpdatedEventHandler>((IClashUpdatedEventHandler handler, BaseEventData data) =>
                {
                    handler.OnClashUpdatedEvent();
                });
                return;
            }

            FF.UIOpener.OpenMenuUI("ui_clash", "ClashDungeonLobby", (GameObject go) =>
            {
                go.GetComponent<ClashDungeonLobby>().Init(_instID);
            });
        }

        public void Init(string instID)
        {
            _feature = ContOpenFeat.GDTimedDgn;
            _instID = instID;

            var entity = Contexts.Start.GetContOpenEntity(_feature, instID);
            _endTime = entity.startContOpenTimeState.EndT;

            UpdateRemainTimeText();
        }

        public void UpdateRemainTimeText()
        {
            // Clamped at zero, so a past end time shows zero. Example: end 10000 and now 7000 give
            // 3000, at or below 3600, so red; 5000 left stays white.
            var remainTime = Math.Max(0, _endTime - Contexts.Start.startGameTime.Value);
            if (3600 < remainTime && RemainTimeText.color != _white)
            {
                RemainTimeText.color = _white;
            }
            else if (remainTime <= 3600 && RemainTimeText.color != _red)
            {
                RemainTimeText.color = _red;
            }

            RemainTimeText.text = TextFormatter.FormatTimeStringByInGame(remainTime);
        }

        private void Update()
        {
            // Redrawn every frame, so Init must have set _endTime before the popup updates.
            UpdateRemainTimeText();
        }
    }
}
