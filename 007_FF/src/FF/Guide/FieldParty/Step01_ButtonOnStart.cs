/*
 * Uses the same lobby start-button pointer as the field-battle guide's first step, but is ready
 * only in area-wave (1, 2) with no base-covering UI open. Hiding removes the pointer.
 */
using UI;
using UI.MainLobby;
using UnityEngine;

namespace FF.Guide.FieldParty {
    public class Step01_ButtonOnStart : GuideStep {

        internal override bool IsStepReady() {
            return Contexts.World.IsFieldInAreaWave(1, 2) && !ViewCtx.GetBattleUI().IsAnyBaseCoveringUIOpen();
        }
        
        protected override void ShowGuide() {
            ShowPointer(UIRoot.GetComponentInChildren<MainLobby>().FindDeepChild("BreakthroughBtn").FindDeepChild("Button"));
        }

        protected override void HideGuide() {
            HidePointer();
        }
    }
}
