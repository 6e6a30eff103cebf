/*
 * First upper-passive-skill step. While UnitDetailInfo is visible and the shown unit's grade is at
 * least Jewel, it points at the third passive skill row and shows TTEXT_42_01.
 */
using UI.Unit;
using UnityEngine;

namespace FF.Guide.UpperPassiveSkill.Steps
{
    public class Tutsc_42_01 : GuideStep
    {
        /// <summary>
        /// The trailing slash lets child paths be appended directly in ShowGuide.
        /// </summary>
        private string _unitDetailInfoPath = "MenuWinBase/UnitDetailInfo/";

        protected override void HideGuide()
        {
            HidePointer();
            HideGuideTextBox();
        }

        protected override void ShowGuide()
        {
            var target = UIRoot.transform.Find(_unitDetailInfoPath +
                                               "Top/AdditionalAbilityPanel/AdditionalAbilityPanelRight/PassiveSkillRow_03");
            ShowPointer(target.gameObject, new Vector3(0, 0, -55));
            ShowGuideTextBox("TTEXT_42_01", loopCount: 0.45f);
        }

        internal override bool IsStepReady()
        {
            if (!ViewCtx.GetBattleUI().IsWindowOfTypeVisible<UnitDetailInfo>())
            {
                return false;
            }
            
            var unitDetail = ViewCtx.GetGuideTargetUIRoot().GetComponentInChildren<UnitDetailInfo>();
            // Grades are compared as ints, so any grade whose enum value is at or above
            // EGradeType.Jewel passes. The unit is resolved from the entity id the detail window
            // reports.
            if ((int)Contexts.World.GetEntityWithId(unitDetail.GetUnitEid()).worldGDUnit.GDUnit.GradeName <
                (int)EGradeType.Jewel)
            {
                return false;
            }

            return true;
        }
    }
}
