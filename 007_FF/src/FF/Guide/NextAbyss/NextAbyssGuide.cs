/*
 * Guide player for a one-step tutorial, Tutsc_35_01. It becomes ready only after the AbyssGuide
 * step Tutsc_34_04 is recorded done and while worldInfiDgnAbyss reports Number 2 and Level 0. It
 * counts as finished once that single step is recorded done.
 */
using System;
using FF.Guide.NextAbyss.Steps;
using GameData.JsonObject;

namespace FF.Guide.NextAbyss
{
    public class NextAbyssGuide : GuidePlayer
    {
        static readonly Type[] StepTypes =
        {
            typeof(Tutsc_35_01),
        };

        protected RoomAbyss _gdRoomAbyss;

        internal override Type[] GetStepTypes()
        {
            return StepTypes;
        }

        //해당 단계에 들어갈 수 있는 상태인지
        protected override bool IsPlayerReady()
        {
            // The prerequisite guide and step are given as literal strings rather than nameof, so
            // renaming either one means updating this call by hand.
            if (!Contexts.World.IsTutoGuideStepDone("AbyssGuide", "Tutsc_34_04"))
            {
                return false;
            }
            return Contexts.World.worldInfiDgnAbyss.Number == 2 &&
                   Contexts.World.worldInfiDgnAbyss.Level == 0;
        }

        //해당 단계를 클리어 했는지
        protected override bool IsPlayerFinished()
        {
            return Contexts.World.IsTutoGuideStepDone(nameof(NextAbyssGuide), nameof(Tutsc_35_01));
        }
    }
}
