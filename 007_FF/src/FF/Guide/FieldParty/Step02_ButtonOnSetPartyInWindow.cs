/*
 * Ready in area-wave (1, 2) with the ZoneEnterPopup visible and exactly two units in the
 * MainBattle party. It then points at the popup's Btn/OkButton.
 */
using GameEnums;
using UI;
using UI.MainLobby;
using UI.ManageParty;
using UnityEngine;

namespace FF.Guide.FieldParty {
    public class Step02_ButtonOnSetPartyInWindow : GuideStep {

        internal override bool IsStepReady() {
            // Any other party size, such as three members, keeps this step from showing even when
            // the popup is open.
            var memberCount = Contexts.World.GetUserParty(PartyType.MainBattle).GetPartyUnitCount();
            return Contexts.World.IsFieldInAreaWave(1, 2) && ViewCtx.GetBattleUI().IsWindowOfTypeVisible<ZoneEnterPopup>() && memberCount == 2;
        }
        
        protected override void ShowGuide() {
            ShowPointer(UIRoot.GetComponentInChildren<ZoneEnterPopup>().FindDeepChild("Btn/OkButton"));
        }

        protected override void HideGuide() {
            HidePointer();
        }
    }
}
