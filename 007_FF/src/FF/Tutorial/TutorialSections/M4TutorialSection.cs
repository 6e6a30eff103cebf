/*
 * Proceed does nothing, so the section advances only when OnClickNextButton raises the proceed
 * event; the successor is the first configured one, or null.
 */
using System;
using System.Linq;
using FF.Tutorial.TutorialSectionComponent;
using UnityEngine;

namespace FF.Tutorial.TutorialSections
{
    public class M4TutorialSection : TutorialSection
    {
        // Next button click event
        public void OnClickNextButton()
        {
            TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
        }

        public override void Proceed()
        {
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return NextTutorialSections.FirstOrDefault();
        }
    }
}
