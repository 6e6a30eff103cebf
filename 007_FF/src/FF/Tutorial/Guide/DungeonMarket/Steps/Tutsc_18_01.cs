/*
 * Shows the first dungeon market guide text once two conditions hold: the village market window is
 * visible and its expedition market panel is active in the scene. Then it waits for a touch.
 */
using UI;
using UI.TutorialSupport;
using UI.Village.Market;
using UnityEngine;
using FF.Guide;

namespace FF.Tutorial.Guide.DungeonMarket.Steps
{
    // 시스템 해금 안내
    public class Tutsc_18_01 : GuideStep
    {
        internal override bool IsStepReady() // 준비 완료 체크
        {
            if (!ViewCtx.GetBattleUI()
                    .IsWindowOfTypeVisible<VillageMarket>())
            {
                return false;
            }

            // The panel is looked up by path under UIRoot, and activeInHierarchy requires its
            // parents to be active as well.
            if (!UIRoot.transform.Find("MenuWinBase/VillageMarket/ExpeditionMarket")
                    .gameObject.activeInHierarchy)
            {
                return false;
            }

            return true;
        }

        protected override void HideGuide() // 가이드 해제하기
        {
            HideGuideTextBox();
        }

        protected override void ShowGuide() // 가이드 표시하기
        {
            ShowGuideTextBox("TTEXT_18_01", 0.3f);
            StartWaitingTouch();
        }
    }
}
