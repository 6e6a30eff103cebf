/*
 * Asks the user to confirm a soul extraction and forwards the button click through ExtractEvent.
 * If the stop-showing toggle is on when the popup closes, a config flag is saved for today only.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace UI
{
    public class ConfirmSoulExtractionPopup : T2MenuUI
    {
        public UnityEvent ExtractEvent;
        public Toggle StopShowingToggle;

        protected override void Start()
        {
            base.Start();
            // Setting the toggle without notification clears it on every open without firing its
            // listeners.
            StopShowingToggle.SetIsOnWithoutNotify(false);
            CloseEvent += (sender, args) =>
            {
                if (StopShowingToggle.isOn)
                    Contexts.World.SetUserConfigBoolForToday("ucfg#b#stop_showing_confirm_soul_extraction_popup", true);
            };
        }

        public override void OnAndroidBackButton()
        {
            Close();
        }

        public void OnClickExtractButton()
        {
            ExtractEvent.Invoke();
        }
    }
}
