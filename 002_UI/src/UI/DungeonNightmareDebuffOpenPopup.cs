/*
 * Shows a curse's name and icon for a moment, then closes itself 1.5 seconds later and first calls
 * the callback that was passed to Init. Init takes the icon from SPAPool, and OnDestroy returns
 * it.
 */
using Entitas;
using GameData.JsonObject;
using System.Collections;
using UI.Asset;
using UnityEngine;

namespace UI
{

    public class DungeonNightmareDebuffOpenPopup : T2MenuUI
    {
        // 저주 이름
        public LocalizedText CurseName;
        // 저주 효과 아이콘
        public UnityEngine.GameObject IconBg;
        ObjectFromSPA Image;
        UnityEngine.Events.UnityAction OnClose;
        public void Init(RoomEffGroup group,
            UnityEngine.Events.UnityAction action)
        {
            OnClose += action;
            CurseName.SetText(group.nameTextID);

            Image = SPAPool.GetUI("ui_nightmare", 
                $"Prefabs/{group.iconImageID}", 
                IconBg.transform);
            Image.gameObject.SetActive(true);

            StartCoroutine(nameof(CloseNightmareAddDebuffPopup));
        }
        IEnumerator CloseNightmareAddDebuffPopup()
        {
            // The realtime wait keeps the 1.5 second delay even when Time.timeScale is zero or has
            // been changed.
            yield return new WaitForSecondsRealtime(1.5f);
            OnClose?.Invoke();
            Close();
        }
        /// <summary>
        /// These empty overrides keep the back button and background clicks from closing the popup
        /// before the timer does.
        /// </summary>
        public override void OnAndroidBackButton() { }
        public override void OnBackgroundClickedEvent(object sender, System.EventArgs args) { }
        protected override void OnDestroy()
        {
            base.OnDestroy();
            SPAPool.Return(ref Image);
            OnClose = null;
        }
    }
}
