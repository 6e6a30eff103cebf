/*
 * A save prompt for party editing whose exit and save-and-exit buttons only raise UnityEvents set
 * in the inspector; the back button closes it.
 */
using UnityEngine;
using UnityEngine.Events;

namespace UI.ManageParty
{
    public class ManagePartySavePopup : T2MenuUI
    {
        public UnityEvent ExitEvent;
        public UnityEvent SaveNExitEvent;

        public override void OnAndroidBackButton()
        {
            Close();
        }

        public void OnClickExitButton()
        {
            ExitEvent.Invoke();
        }

        public void OnClickSaveNExitButton()
        {
            SaveNExitEvent.Invoke();
        }
    }
}
