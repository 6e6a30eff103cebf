/*
 * Fourth nightmare step. After Tutsc_23_03 is recorded done, and while the NightmareDungeonPopup
 * is visible but NightmareDungeonLobby is not, it points at the combination tab button and shows
 * TTEXT_23_04.
 */
using UI;
using UnityEngine;

namespace FF.Guide.Nightmare.Steps
{
    public class Tutsc_23_04 : GuideStep
    {
        
        protected override void HideGuide()
        {
            HidePointer();
            HideGuideTextBox();
        }

        protected override void ShowGuide()
        {
            // The target path must exist while the popup is visible, because it is used without a
            // null check.
            var target = UIRoot.transform.Find("MenuWinBase/DungeonNightmareMain/Main/TabList/Middle/Btn_Combination");
            ShowPointer(target.gameObject, new Vector3(0, 0, 45));
            ShowGuideTextBox("TTEXT_23_04", loopCount: 0.8f);
        }

        internal override bool IsStepReady()
        {
            if (!Contexts.World.IsTutoGuideStepDone(nameof(NightmareGuide), nameof(Tutsc_23_03)))
            {
                return false;
            }
            
            // 악몽던전 팝업이 떠 있으면
            if (!ViewCtx.GetBattleUI().IsWindowOfTypeVisible<NightmareDungeonPopup>())
            {
                return false;
            }
            
            // The lobby being visible is what Tutsc_23_05 requires. Excluding it here keeps the
            // two steps from being ready at the same time.
            if (ViewCtx.GetBattleUI().IsWindowOfTypeVisible<NightmareDungeonLobby>())
            {
                return false;
            }
            
            return true;
        }
    }
}
