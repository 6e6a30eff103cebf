/*
 * Ends a tutorial when this section proceeds, raising a finished event on the event bus whose ID
 * is the TutorialID field set on the component.
 */
using UnityEngine;
using FF.Tutorial;
using FF.Tutorial.TutorialSections;

namespace CALTAVIA.Tutorial.TutorialSections.Tut004
{
    public class HireUnitSection : M3TutorialSection
    {
        /// <summary>
        /// Passed unchanged as the finished tutorial's ID.
        /// </summary>
        public string TutorialID;

        public override void Init(ITutorialToolkit toolkit)
        {
            base.Init(toolkit);
            ProceedNextTutorialSectionEvent += (sender, args) => {
                _toolkit.GetEventBus().TriggerTutorialFinishedEvent(this, new TutorialEventFinishedArgs {
                    TutorialID = TutorialID,
                });
            };
        }
    }
}
