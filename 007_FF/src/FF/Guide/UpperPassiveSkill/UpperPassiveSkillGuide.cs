/*
 * Guide player for the three upper-passive-skill steps. It needs the HashtagGuide step Tutsc_41_04
 * recorded done, a visible UnitDetailInfo window and a shown unit graded at least Jewel. It
 * finishes when Tutsc_42_03 is recorded done.
 */
using System;
using FF.Guide.UpperPassiveSkill.Steps;
using UI;
using UI.Unit;

namespace FF.Guide.UpperPassiveSkill
{
    public class UpperPassiveSkillGuide : GuidePlayer
    {
        static readonly Type[] StepTypes =
        {
            typeof(Tutsc_42_01),
            typeof(Tutsc_42_02),
            typeof(Tutsc_42_03),
        };

        internal override Type[] GetStepTypes()
        {
            return StepTypes;
        }

        protected override bool IsPlayerReady()
        {
            // The prerequisite is named with literal strings, so renaming that guide or step means
            // editing this call by hand.
            if (!Contexts.World.IsTutoGuideStepDone("HashtagGuide", "Tutsc_41_04"))
            {
                return false;
            }

            // These visibility and grade checks repeat those in Tutsc_42_01, so the guide and its
            // first step look at the same window state. Here GuideViewContext is used, while the
            // steps use ViewCtx.
            if (!GuideViewContext.GetBattleUI().IsWindowOfTypeVisible<UnitDetailInfo>())
            {
                return false;
            }

            var unitDetail = GuideViewContext.GetGuideTargetUIRoot().GetComponentInChildren<UnitDetailInfo>();
            if ((int)Contexts.World.GetEntityWithId(unitDetail.GetUnitEid()).worldGDUnit.GDUnit.GradeName <
                (int)EGradeType.Jewel)
            {
                return false;
            }

            return true;
        }

        protected override bool IsPlayerFinished()
        {
            return Contexts.World.IsTutoGuideStepDone(nameof(UpperPassiveSkillGuide), nameof(Tutsc_42_03));
        }
    }
}
