/*
 * Abyss step that is ready whenever an AbyssMenu window is visible, then shows a text box and
 * waits for a touch. Hiding removes the text box.
 */
using UI;
using UnityEngine;
using GameEnums;
using DG.Tweening;
using UnityEngine.UI;

namespace FF.Guide.NextAbyss.Steps {
    public class Tutsc_35_01 :GuideStep {

        protected string GetWorldMapTabPath() {
            return "MainBase/SafeAreaPanel1/Contents/Tabs/NewWorldMap";
        }

        protected override void HideGuide() {
            HideGuideTextBox();
        }

        protected override void ShowGuide() {
            ShowGuideTextBox("TTEXT_35_01",0.5f, false, true);
            
            StartWaitingTouch();
        }

        internal override bool IsStepReady()
        {
            if (!ViewCtx.GetBattleUI().IsWindowOfTypeVisible<AbyssMenu>())
            {
                return false;
            }

            return true;
        }
    }

}
