/*
 * Highlights the expedition market's reset button with a guide text, then waits for a touch. This
 * happens only after the first market step is recorded as done and the same window and panel
 * checks pass.
 */
using UI;
using UI.TutorialSupport;
using UI.Village.Market;
using UnityEngine;
using FF.Guide;

namespace FF.Tutorial.Guide.DungeonMarket.Steps
{
    // 가격 갱신 버튼 하이라이팅
    public class Tutsc_18_02 : GuideStep
    {
        internal override bool IsStepReady() // 준비 완료 체크
        {
            // This check comes first, so the highlight cannot appear before the unlock message
            // even when the market window is already open.
            if (!Contexts.World.IsTutoGuideStepDone(nameof(DungeonMarketGuide), nameof(Tutsc_18_01)))
            {
                return false;
            }

            if (!ViewCtx.GetBattleUI()
                    .IsWindowOfTypeVisible<VillageMarket>())
            {
                return false;
            }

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
            // The button sits under the same ExpeditionMarket panel that IsStepReady requires to
            // be active.
            var target = UIRoot.transform.Find("MenuWinBase/VillageMarket/ExpeditionMarket/List/Main/RefreshCoolTime/ResetBtn");
            
            ShowHighlight(target.gameObject);
            ShowGuideTextBox("TTEXT_18_02", 0.7f, false, true);
            StartWaitingTouch();
        }
    }
}
