/*
 * A popup that passes an assault room id to its debuff icon and closes on the Android back button.
 */
using UnityEngine;
using FF;
using UI.AssaultDebuffInfoPopupComponent;

namespace UI {
    public class AssaultDebuffInfoPopup : T2MenuUI
    {
        public DebuffIcon DebuffIcon;

        public void Init(string assaultRoomID)
        {
            DebuffIcon.Init(assaultRoomID);
        }

        public override void OnAndroidBackButton()
        {
            Close();
        }
    }
}
