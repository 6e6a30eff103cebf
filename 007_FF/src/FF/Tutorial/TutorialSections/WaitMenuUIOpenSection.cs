/*
 * Waits until a menu UI named TargetUIName appears under the UI stack at UIStackPath and finishes
 * its opening animation, then proceeds to the first next section. It aborts if the stack path is
 * missing or if the found object has no T1MenuUI component.
 */
using System;
using System.Collections;
using System.Linq;
using UI;
using UnityEngine;
using UnityEngine.Events;

namespace FF.Tutorial.TutorialSections
{
    public class WaitMenuUIOpenSection : WaitUIOpenSection
    {
        protected override IEnumerator ProceedAsync()
        {
            var uiStackTransform = _toolkit.GetUIRoot().transform.Find(UIStackPath);
            if (uiStackTransform == null)
            {
                TriggerAbortedEvent("Failed to find object. Check below path.\n" + UIStackPath);
                yield break;
            }

            Transform targetObject = null;
            // There is no time limit: the lookup repeats every frame until a direct child or
            // relative path named TargetUIName exists.
            while (true)
            {
                targetObject = uiStackTransform.transform.Find(TargetUIName);
                if (targetObject != null)
                {
                    break;
                }
                yield return null;
            }

            var target = targetObject.GetComponent<T1MenuUI>();
            if (target == null)
            {
                TriggerAbortedEvent(
                    "Cannot find MenuUI component. Check below path.\n" + UIStackPath);
                yield break;
            }

            while (target.IsPlayingOpeningAnimation)
                yield return null;

            TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return NextTutorialSections.FirstOrDefault();
        }
    }
}
