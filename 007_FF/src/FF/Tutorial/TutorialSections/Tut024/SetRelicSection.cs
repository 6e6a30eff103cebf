/*
 * Reports tutorial TUT_024 as finished on the toolkit's event bus whenever this section raises its
 * proceed event. Its other behaviour is inherited from M3TutorialSection.
 */
using FF.Tutorial.TutorialSectionComponent;
using UnityEngine;

namespace FF.Tutorial.TutorialSections.Tut024
{
    public class SetRelicSection : M3TutorialSection
    {
        public override void Init(ITutorialToolkit toolkit)
        {
            base.Init(toolkit);
            ProceedNextTutorialSectionEvent += (sender, args) =>
            {
                _toolkit.GetEventBus().TriggerTutorialFinishedEvent(sender, new TutorialEventFinishedArgs
                {
                    TutorialID = "TUT_024"
                });
            };
        }
    }
}
