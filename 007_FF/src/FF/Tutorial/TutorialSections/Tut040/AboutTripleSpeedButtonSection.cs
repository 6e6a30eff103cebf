/*
 * Pauses play and shows a clickable pointer until the hero speed mode reaches at least 1. Init
 * records the current time rate so it is restored when the section advances, and it subscribes to
 * the pointer's click event. Proceed sets the rate to zero and activates the pointer.
 */
using System;
using System.Linq;
using FF.Tutorial.TutorialSectionComponent;
using UnityEngine;
using CALTAVIA.Tutorial.TutorialSectionComponent;

namespace FF.Tutorial.TutorialSections.Tut040
{
    public class AboutTripleSpeedButtonSection : TutorialSection
    {
        protected float gameSpeed;
        public ClickableTargetPointer ClickableTargetPointer;

        public override void Init(ITutorialToolkit toolkit)
        {
            base.Init(toolkit);
            gameSpeed = _toolkit.GetMetaContext().TimeService.GetTimeRate();
            ProceedNextTutorialSectionEvent += (sendar, args) =>
            {
                _toolkit.GetMetaContext().TimeService.SetTimeRate(gameSpeed);
            };
            
            ClickableTargetPointer.Init(toolkit);
            ClickableTargetPointer.TargetClickedEvent += OnTargetClickedEvent;
        }

        private void OnTargetClickedEvent(object sender, EventArgs e)
        {
            // A click advances only once worldHeroBuffSpeedMode is 1 or more. Otherwise the
            // pointer is activated again so the player can retry.
            if (Contexts.World.worldHeroBuffSpeedMode.Value >= 1)
            {
                ClickableTargetPointer.Deactivate();
                TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
            }
            else
            {
                ClickableTargetPointer.Activate();
            }
        }

        public override void Proceed()
        {
            try
            {
                _toolkit.GetMetaContext().TimeService.SetTimeRate(0f);

                ClickableTargetPointer.Activate();
            }
            catch (Exception e)
            {
                // The true argument asks StackTrace to capture file and line data. The first
                // frame's file and line are passed along with the message when aborting.
                var stackTrace = new System.Diagnostics.StackTrace(e, true);
                var stackFrame = stackTrace.GetFrame(0);
                TriggerAbortedEvent(e.Message, stackFrame.GetFileName(), stackFrame.GetFileLineNumber());
            }
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            // Always the first configured next section.
            return NextTutorialSections.FirstOrDefault();
        }
    }
}
