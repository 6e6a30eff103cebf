/*
 * Final party step. It is ready in area-wave (1, 3) with a FieldBattleVictoryResult visible, and
 * points at Reward/Btn/Home like the field-battle guide's last step. Hiding removes the pointer.
 */
using UI;
using UI.Field;
using UnityEngine;
using UnityEngine.UI;

namespace FF.Guide.FieldParty {
    public class Step99_ButtonOnFinish : GuideStep {

        internal override bool IsStepReady() {
            return Contexts.World.IsFieldInAreaWave(1, 3) && ViewCtx.GetBattleUI().IsWindowOfTypeVisible<FieldBattleVictoryResult>();
        }
        
        protected override void ShowGuide() {
            ShowPointer(UIRoot.GetComponentInChildren<FieldBattleVictoryResult>().FindDeepChild("Reward/Btn/Home"));
        }

        protected override void HideGuide() {
            HidePointer();
        }
    }
}
