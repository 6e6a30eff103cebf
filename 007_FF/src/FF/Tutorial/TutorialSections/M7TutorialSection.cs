/*
 * Activates a set of target selectors on Proceed and advances on any primary mouse press. Every
 * selector is deactivated when the section proceeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FF.Tutorial.TutorialSectionComponent;
using UnityEngine;
using CALTAVIA.Tutorial.TutorialSectionComponent;

namespace FF.Tutorial.TutorialSections
{
    public class M7TutorialSection : TutorialSection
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
            try
            {
                // List.ForEach stops at the first selector that throws, so later ones stay
                // inactive and the abort is reported once.
                TargetSelectors.ForEach(item => item.Activate());
            }
            catch (Exception except)
            {
                TriggerAbortedEvent(except.Message);
            }
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return NextTutorialSections.FirstOrDefault();
        }

        /// <summary>
        /// Unity calls this every frame while the component is enabled. A press of the left mouse
        /// button anywhere raises the proceed event, not only a click on a selector's target.
        /// </summary>
        protected void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
            }
        }
    }
}
