/*
 * Points at the Button under the MainLobby's BreakthroughBtn while the world is in area-wave (1,
 * 1) and no base-covering UI is open. Hiding removes the pointer.
 */
using UI;
using UI.MainLobby;
using UnityEngine;

namespace FF.Guide.FieldBattle {
    public class Step01_ButtonOnStart : GuideStep {

        internal override bool IsStepReady() {
            return Contexts.World.IsFieldInAreaWave(1, 1) && !ViewCtx.GetBattleUI().IsAnyBaseCoveringUIOpen();
        }
        
        protected override void ShowGuide() {
            ShowPointer(UIRoot.GetComponentInChildren<MainLobby>().FindDeepChild("BreakthroughBtn").FindDeepChild("Button"));
        }

        protected override void HideGuide() {
            HidePointer();
        }
    }
}
