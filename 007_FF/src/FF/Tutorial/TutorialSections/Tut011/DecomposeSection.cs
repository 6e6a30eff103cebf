/*
 * Once Init has attached its handler, proceeding from this section reports tutorial TUT_011 as
 * finished on the event bus.
 */
using System;
using FF.Tutorial;

namespace FF.Tutorial.TutorialSections.Tut011
{
    public class DecomposeSection : M3TutorialSection
    {
        public override void Init(ITutorialToolkit toolkit)
        {
            base.Init(toolkit);

            this.ProceedNextTutorialSectionEvent += (object sender, EventArgs args) =>
            {
                this._toolkit.GetEventBus().TriggerTutorialFinishedEvent(this, new TutorialEventFinishedArgs()
                {
                    TutorialID = "TUT_011",
                });
            };
        }
    }

}
