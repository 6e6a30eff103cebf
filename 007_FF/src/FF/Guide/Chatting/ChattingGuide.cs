/*
 * Lists the chatting guide's four step types, which live in the Market.Steps namespace. The guide
 * is ready once "chatting_open" is unlocked, and finished when "ChattingGuide" has Tutsc_06_04
 * recorded as done.
 */
using System;

namespace FF.Guide.Chatting
{
    public class ChattingGuide : GuidePlayer
    {
        internal override Type[] GetStepTypes()
        {
            return StepTypes;
        }

        protected override bool IsPlayerReady()
        {
            return Contexts.World.IsUnlocked("chatting_open");
        }

        protected override bool IsPlayerFinished()
        {
            return Contexts.World.IsTutoGuideStepDone("ChattingGuide", "Tutsc_06_04");
        }

        private static readonly Type[] StepTypes =
        {
            typeof(Market.Steps.Tutsc_06_01),
            typeof(Market.Steps.Tutsc_06_02),
            typeof(Market.Steps.Tutsc_06_03),
            typeof(Market.Steps.Tutsc_06_04)
        };
    }
}
