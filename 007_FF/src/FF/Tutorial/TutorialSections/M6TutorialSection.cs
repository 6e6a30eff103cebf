/*
 * Grants a one-time reward if the player has not taken it yet, then shows a clickable pointer and
 * advances when its target is clicked. Init hooks the pointer's click to the proceed event, keeps
 * the pointer hidden until Proceed, and deactivates it again when the section proceeds. A failed
 * reward request aborts the tutorial. Activating the pointer does not wait for the reward
 * response.
 */
using System;
using System.Linq;
using FF.Tutorial.TutorialSectionComponent;
using CALTAVIA.Tutorial.TutorialSectionComponent;

namespace FF.Tutorial.TutorialSections
{
    public class M6TutorialSection : TutorialSection
    {
        /// <summary>
        /// Reward key that Proceed checks and claims; as a public field it can be set per instance
        /// in the inspector.
        /// </summary>
        public string OneTimeRewardID = "TUTO_GIVE_NAHO";
        public ClickableTargetPointer ClickableTargetPointer;

        public override void Init(ITutorialToolkit toolkit)
        {
            base.Init(toolkit);

            ProceedNextTutorialSectionEvent += (sender, args) => SetActiveClickableTargetPointer(false);

            InitClickableTargetPointer(toolkit);
        }

        public override void Proceed()
        {
            // The request is skipped when the reward was already taken, so entering this section
            // again does not claim it twice.
            if (!Contexts.World.IsOneTimeRewardTaken(OneTimeRewardID))
            {
                ReceiveOneTimeReward(OneTimeRewardID, res =>
                {
                    if (!res.IsOK)
                    {
                        TriggerAbortedEvent("Failed to receive one time reward. One time reward id : " + OneTimeRewardID);
                    }
                });
            }

            try
            {
                SetActiveClickableTargetPointer(true);
            }
            catch (Exception except)
            {
                // Reports the activation failure with the file and line from the top frame of the
                // exception's stack trace.
                var st = new System.Diagnostics.StackTrace(except, true);
                var frame = st.GetFrame(0);
                TriggerAbortedEvent(except.Message, frame.GetFileName(), frame.GetFileLineNumber());
            }
        }

        protected override TutorialSection GetNextTutorialSection()
        {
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
