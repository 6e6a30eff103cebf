/*
 * Ready when the world is in area-wave (1, 2) and a FieldBattleVictoryResult window is visible. It
 * points at the result's Reward/Btn/Home button, and hiding removes the pointer.
 */
using UI;
using UI.Field;
using UnityEngine;
using UnityEngine.UI;

namespace FF.Guide.FieldBattle {
    public class Step03_ButtonOnFinish : GuideStep {

        internal override bool IsStepReady() {
            return Contexts.World.IsFieldInAreaWave(1, 2) && ViewCtx.GetBattleUI().IsWindowOfTypeVisible<FieldBattleVictoryResult>();
        }
        
        protected override void ShowGuide() {
            ShowPointer(UIRoot.GetComponentInChildren<FieldBattleVictoryResult>().FindDeepChild("Reward/Btn/Home"));
        }

        protected override void HideGuide() {
            HidePointer();
        }
    }
}
