/*
 * Ready while the world is in area-wave (1, 1) and a ZoneEnterPopup window is visible. It then
 * points at that popup's BattleEnterButton, found by a deep child search, and hiding removes the
 * pointer.
 */
using UI;
using UI.MainLobby;
using UI.ManageParty;
using UnityEngine;

namespace FF.Guide.FieldBattle {
    public class Step02_ButtonOnStartInWindow : GuideStep {

        internal override bool IsStepReady() {
            return Contexts.World.IsFieldInAreaWave(1, 1) && ViewCtx.GetBattleUI().IsWindowOfTypeVisible<ZoneEnterPopup>();
        }
        
        protected override void ShowGuide() {
            ShowPointer(UIRoot.GetComponentInChildren<ZoneEnterPopup>().FindDeepChild("BattleEnterButton"));
        }

        protected override void HideGuide() {
            HidePointer();
        }
    }
}
