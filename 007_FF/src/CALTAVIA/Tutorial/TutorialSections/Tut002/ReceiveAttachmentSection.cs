/*
 * Ends tutorial TUT_002: whenever this section asks to move to its next section, a tutorial
 * finished event with that ID is raised on the toolkit's event bus, passing the original sender
 * along.
 */
using UnityEngine;
using FF.Tutorial;
using FF.Tutorial.TutorialSections;

namespace CALTAVIA.Tutorial.TutorialSections.Tut002
{
    public class ReceiveAttachmentSection : M3TutorialSection
    {
        public override void Init(ITutorialToolkit toolkit)
        {
            base.Init(toolkit);
            ProceedNextTutorialSectionEvent += (sender, args) => {
                _toolkit.GetEventBus().TriggerTutorialFinishedEvent(sender, new TutorialEventFinishedArgs {
                    TutorialID = "TUT_002",
                });
            };
        }
    }
}
