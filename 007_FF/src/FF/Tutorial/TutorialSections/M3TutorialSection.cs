/*
 * Shows a clickable pointer and advances once the player clicks its target. Init wires the pointer
 * so that its click raises the proceed event, and keeps it hidden until Proceed activates it. The
 * proceed event then deactivates it again. With no pointer assigned, nothing in this class raises
 * the proceed event.
 */
using System;
using System.Linq;
using FF.Tutorial.TutorialSectionComponent;
using CALTAVIA.Tutorial.TutorialSectionComponent;

namespace FF.Tutorial.TutorialSections
{
    public class M3TutorialSection : TutorialSection
    {
        public ClickableTargetPointer ClickableTargetPointer;

        public override void Init(ITutorialToolkit toolkit)
        {
            base.Init(toolkit);

            ProceedNextTutorialSectionEvent += (sender, args) => SetActiveClickableTargetPointer(false);

            InitClickableTargetPointer(toolkit);
        }

        public override void Proceed()
        {
            try
            {
                SetActiveClickableTargetPointer(true);
            }
            catch (Exception except)
            {
                // A failure while activating becomes an abort, with the file and line taken from
                // the top frame of the exception's stack trace.
                var st = new System.Diagnostics.StackTrace(except, true);
                var frame = st.GetFrame(0);
                TriggerAbortedEvent(except.Message, frame.GetFileName(), frame.GetFileLineNumber());
            }
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            // Returns the first configured successor, or null when the list is empty.
            return NextTutorialSections.FirstOrDefault();
        }

        private void InitClickableTargetPointer(ITutorialToolkit toolkit)
        {
            if (ClickableTargetPointer == null) return;

            ClickableTargetPointer.Init(toolkit);
            ClickableTargetPointer.TargetClickedEvent += (sender, args) => TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
            ClickableTargetPointer.Deactivate();
        }

        private void SetActiveClickableTargetPointer(bool value)
        {
            if (ClickableTargetPointer == null) return;

            if (value)
            {
                ClickableTargetPointer.Activate();
            }
            else
            {
                ClickableTargetPointer.Deactivate();
            }
        }
    }
}
