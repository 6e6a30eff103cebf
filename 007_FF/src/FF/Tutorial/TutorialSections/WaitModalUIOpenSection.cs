/*
 * Waits until a modal UI named TargetUIName exists under the UI stack at UIStackPath, has a
 * T2MenuUI component and has finished its opening animation, then proceeds to the first next
 * section. A missing stack path or component aborts the section; a missing target is waited for
 * every frame without limit.
 */
using System;
using System.Collections;
using System.Linq;
using UI;
using UnityEngine;
using UnityEngine.Events;

namespace FF.Tutorial.TutorialSections
{
    public class WaitModalUIOpenSection : WaitUIOpenSection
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
            while (true)
            {
                // Transform.Find matches a direct child by name or a relative path, not a deeper
                // descendant searched by name alone.
                targetObject = uiStackTransform.transform.Find(TargetUIName);
                if (targetObject != null)
                {
                    break;
                }
                yield return null;
            }

            var target = targetObject.GetComponent<T2MenuUI>();
            if (target == null)
            {
                TriggerAbortedEvent(
                    "Cannot find ModalUI component. Check below path.\n" + UIStackPath);
                yield break;
            }

            yield return new WaitUntil(() => !target.IsPlayingOpeningAnimation);

            TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return NextTutorialSections.FirstOrDefault();
        }
    }
}
