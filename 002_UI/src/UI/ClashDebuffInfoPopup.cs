/*
 * Modal that passes an assault room ID to its debuff icon, which fills the view, and closes on the
 * Android back button.
 */
using FF.GameOpera.JsonObject;
using FF.Types;
using UnityEngine;
using UnityEngine.UI;
using Valu = FF.Types.Valu;

namespace UI
{
    public class ClashDebuffInfoPopup : T2MenuUI
    {
        public ClashDebuffInfoPopupComponent.DebuffIcon DebuffIcon;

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
