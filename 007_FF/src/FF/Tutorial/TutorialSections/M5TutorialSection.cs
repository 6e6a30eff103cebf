/*
 * Adds target selectors to the next-button section. They are activated in order on Proceed and all
 * deactivated when the section proceeds. Advancing still comes only from the inherited next
 * button.
 */
using System;
using System.Collections.Generic;
using FF.Tutorial.TutorialSectionComponent;
using CALTAVIA.Tutorial.TutorialSectionComponent;

namespace FF.Tutorial.TutorialSections
{
    public class M5TutorialSection : M4TutorialSection
    {
        public List<TargetSelector> TargetSelectors;

        public override void Init(ITutorialToolkit toolkit)
        {
            base.Init(toolkit);

            TargetSelectors.ForEach(item => item.Init(toolkit));

            ProceedNextTutorialSectionEvent += (sender, args) =>
            {
                try
                {
                    // A throw here reports an abort, and the selectors after the failing one keep
                    // their state.
                    TargetSelectors.ForEach(item => item.Deactivate());
                }
                catch (Exception except)
                {
                    TriggerAbortedEvent(except.Message);
                }
            };
        }

        public override void Proceed()
        {
            foreach (var targetSelector in TargetSelectors)
            {
                try
                {
                    targetSelector.Activate();
                }
                catch (Exception except)
                {
                    // Stops at the first selector that throws, so later selectors stay inactive
                    // and the abort is reported once.
                    TriggerAbortedEvent(except.Message);
                    break;
                }
            }
        }
    }
}
