/*
 * A tutorial step that activates a set of target selectors, then waits until the player closes a
 * named menu under a UI stack, and then moves to the next section. Proceed activates the selectors
 * and starts a coroutine. The coroutine finds the menu, waits for its opening animation to end,
 * and then listens for its close. The selectors are deactivated when the section proceeds or on
 * any left mouse press. Init must run before Proceed, because Init is where the selectors get the
 * toolkit.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace FF.Tutorial.TutorialSections
{
    public class CloseMenuUISection : TutorialSection
    {
        public string UIStackPath;
        public string TargetUIName;
        public List<CALTAVIA.Tutorial.TutorialSectionComponent.TargetSelector> TargetSelectors;
        /// <summary>
        /// Deactivation is tied to the proceed event here, so the selectors are turned off
        /// whichever way the section advances.
        /// </summary>
        public override void Init(ITutorialToolkit toolkit)
        {
            base.Init(toolkit);
            TargetSelectors.ForEach(item =>
            {
                item.Init(toolkit);
            });

            ProceedNextTutorialSectionEvent += delegate(object sender, System.EventArgs args)
            {
                DeactivateTargetSelectors();
            };
        }
        
        /// <summary>
        /// If a selector throws, the section aborts with that message, and the selectors after it
        /// in the list stay active.
        /// </summary>
        void DeactivateTargetSelectors()
        {
            try
            {
                TargetSelectors.ForEach(item =>
                {
                    item.Deactivate();
                });
            }
            catch (System.Exception e)
            {
                TriggerAbortedEvent(e.Message);
            }
        }

        /// <summary>
        /// Activation stops at the first selector that throws, but the coroutine still starts.
        /// </summary>
        public override void Proceed()
        {
            foreach (CALTAVIA.Tutorial.TutorialSectionComponent.TargetSelector targetSelector in TargetSelectors)
            {
                try
                {
                    targetSelector.Activate();
                }
                catch (System.Exception e)
                {
                    TriggerAbortedEvent(e.Message);
                    break;
                }
            }
        
            StartCoroutine(ProceedAsync());
        }

        protected IEnumerator ProceedAsync() {
            // UIStackPath is relative to the toolkit's UI root. A missing stack aborts at once,
            // while a missing target menu is polled every frame with no time limit.
            Transform uiStack = _toolkit.GetUIRoot().transform.Find(UIStackPath);

            if (null == uiStack) {
                TriggerAbortedEvent("Failed to find object. Check below path.\n" + UIStackPath);
                yield break;
            }

            Transform targetTransform = null;
            while(true)
            {
                targetTransform = uiStack.transform.Find(TargetUIName);
                if(null != targetTransform) break;
                yield return null;
            }

            // The abort message below names UIStackPath, not TargetUIName.
            UI.T1MenuUI target = targetTransform.GetComponent<UI.T1MenuUI>();

            if ( null == target) {
                TriggerAbortedEvent("Cannot find MenuUI component. Check below path.\n" + UIStackPath);
                yield break;
            }

            // Subscribing only after the opening animation ends means the proceed event cannot
            // fire while the menu is still animating in.
            yield return new WaitUntil(() => { return !target.IsPlayingOpeningAnimation; });

            // The handler removes itself on the first close, so a later close of this same menu
            // does not raise the proceed event again.
            System.EventHandler<UI.CloseEventArgs> onClose = null;
            onClose = delegate (object sender, UI.CloseEventArgs args) {
                target.CloseEvent -= onClose;
                TriggerProceedNextTutorialSectionEvent(this, System.EventArgs.Empty);
            };
            target.CloseEvent += onClose;

            yield break;
        }

        /// <summary>
        /// Returns null when no next section is set.
        /// </summary>
        protected override TutorialSection GetNextTutorialSection()
        {
            return NextTutorialSections.FirstOrDefault();
        }

        /// <summary>
        /// Runs every frame while the component is enabled, so any left click, anywhere, turns off
        /// the selectors.
        /// </summary>
        protected void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                DeactivateTargetSelectors();
            }
        }
    }
}
