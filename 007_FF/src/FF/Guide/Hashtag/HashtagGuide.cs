/*
 * Four-step hashtag tutorial shown on the unit detail screen. It is ready only while a
 * UnitDetailInfo window is visible and the unit it shows has a grade of at least Rare. It is
 * finished once Tutsc_41_04 is recorded done under "HashtagGuide".
 */
using System;
using FF.Guide.Hashtag.Steps;
using GameEnums;
using UI.Unit;
using UnityEngine;

namespace FF.Guide.Hashtag {
    public class HashtagGuide : GuidePlayer {

        static readonly Type[] StepTypes =  {
            typeof(Tutsc_41_01),
            typeof(Tutsc_41_02),
            typeof(Tutsc_41_03),
            typeof(Tutsc_41_04),
        };

        internal override Type[] GetStepTypes() {
            return StepTypes;
        }

        protected override bool IsPlayerReady()
        {
            if (!GuideViewContext.GetBattleUI().IsWindowOfTypeVisible<UnitDetailInfo>())
            {
                return false;
            }
            var detailInfo = GuideViewContext.GetGuideTargetUIRoot().GetComponentInChildren<UnitDetailInfo>();

            var unitEid = detailInfo.GetUnitEid();
            var unit = Contexts.World.GetEntityWithId(unitEid);
            // The comparison uses GradeName enum order, so any grade ordered below Rare keeps the
            // guide from starting.
            if (unit.worldGDUnit.GDUnit.GradeName < GradeName.Rare)
            {
                return false;
            }

            return true;
        }

        protected override bool IsPlayerFinished() => Contexts.World.IsTutoGuideStepDone("HashtagGuide", "Tutsc_41_04");
    }
}
