/*
 * Guide player for the five TakeIdleAndLevelUp steps. It becomes ready while IsFieldInAreaWave(1,
 * 3) holds and counts as finished once IsFieldCleared(1, 3) holds. Completion therefore depends on
 * field progress, not on any recorded step.
 */
using System;
using Entitas;

namespace FF.Guide.TakeIdleAndLevelUp
{
    public class TakeIdleAndLevelUpGuide : GuidePlayer
    {
        static readonly Type[] StepTypes =
        {
            typeof(Step01_OpenIdleDrop),
            typeof(Step02_TakeIdleReward),
            typeof(Step03_SelectTab),
            typeof(Step04_SelectCard),
            typeof(Step05_PressLevelUpButton)
        };

        internal override Type[] GetStepTypes()
        {
            return StepTypes;
        }

        //해당 단계에 들어갈 수 있는 상태인지
        protected override bool IsPlayerReady()
        {
            return Contexts.World.IsFieldInAreaWave(1, 3);
        }

        //해당 단계를 클리어 했는지
        protected override bool IsPlayerFinished()
        {
            return Contexts.World.IsFieldCleared(1, 3);
        }
    }
}
