/*
 * Second upper-passive-skill step. After Tutsc_42_01 is recorded done, while
 * UnitUpperPassiveSkillInfo is visible and its skill level is still 0, it points at the unlock
 * button of the high-skill popup and shows TTEXT_42_02.
 */
using UI;
using UI.Unit;
using UnityEngine;

namespace FF.Guide.UpperPassiveSkill.Steps
{
    public class Tutsc_42_02 : GuideStep
    {
        protected override void HideGuide()
        {
            HidePointer();
            HideGuideTextBox();
        }

        protected override void ShowGuide()
        {
            // The path must resolve while the window is visible, because the result is not
            // null-checked.
            var tr = UIRoot.transform.Find("MenuWinBase/UnitDetailinfoHighSkillPopup/Main/Btn_Unlock");
            ShowPointer(tr.gameObject, new Vector3(0, 0, 45));
            ShowGuideTextBox("TTEXT_42_02", loopCount: 0.4f);
        }

        internal override bool IsStepReady()
        {
            if (!Contexts.World.IsTutoGuideStepDone(nameof(UpperPassiveSkillGuide), nameof(Tutsc_42_01)))
            {
                return false;
            }

            if (!ViewCtx.GetBattleUI().IsWindowOfTypeVisible<UnitUpperPassiveSkillInfo>())
            {
                return false;
            }

            // Any level above 0 makes the step not ready, so once the level rises from 0 the
            // pointer is no longer called for.
            if (ViewCtx.GetGuideTargetUIRoot().GetComponentInChildren<UnitUpperPassiveSkillInfo>().GetSkillLevel() > 0)
            {
                return false;
            }

            return true;
        }
    }
}
