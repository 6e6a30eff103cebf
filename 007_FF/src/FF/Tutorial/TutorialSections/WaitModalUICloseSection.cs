/*
 * Waits for a modal UI named TargetUIName to appear under the UI stack at UIStackPath and lets its
 * opening animation finish. It then proceeds when that modal raises CloseEvent. The coroutine ends
 * once the handler is attached, so the proceed comes from the event and not from the coroutine. It
 * aborts if the stack path is missing or if the object lacks a T2MenuUI component.
 */
using System;
using System.Collections;
using System.Linq;
using UI;
using UnityEngine;
using UnityEngine.Events;

namespace FF.Tutorial.TutorialSections
{
    public class WaitModalUICloseSection : TutorialSection
    {
        public string UIStackPath;
        public string TargetUIName;

        public override void Proceed()
        {
            StartCoroutine(ProceedAsync());
        }

        protected IEnumerator ProceedAsync()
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

            // The close handler is attached only after this wait, so a close raised while the
            // opening animation is still playing is not seen.
            yield return new WaitUntil(() => !target.IsPlayingOpeningAnimation);
            // The handler removes itself on the first close, so a later close of this same modal
            // does not raise the proceed event again.
            EventHandler<CloseEventArgs> onClose = null;
            onClose = (sender, args) =>
            {
                target.CloseEvent -= onClose;
                TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
            };
            target.CloseEvent += onClose;
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return NextTutorialSections.FirstOrDefault();
        }
    }
}
