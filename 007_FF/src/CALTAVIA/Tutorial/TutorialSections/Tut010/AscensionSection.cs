/*
 * Finishes tutorial TUT_010: whenever this section proceeds to its next section, it raises the
 * tutorial finished event with that ID on the toolkit's event bus.
 */
using UnityEngine;
using FF.Tutorial;
using FF.Tutorial.TutorialSections;

namespace CALTAVIA.Tutorial.TutorialSections.Tut010
{
    public class AscensionSection : M3TutorialSection
    {
        public override void Init(ITutorialToolkit toolkit)
        {
            base.Init(toolkit);
            ProceedNextTutorialSectionEvent += (sender, args) => {
                _toolkit.GetEventBus().TriggerTutorialFinishedEvent(this, new TutorialEventFinishedArgs {
                    TutorialID = "TUT_010",
                });
            };
        }
    }
}
