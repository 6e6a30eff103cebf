/*
 * Base for sections that wait for a named UI under a UI stack; Proceed runs the subclass's
 * ProceedAsync as a coroutine on this section.
 */
using System.Collections;
using UI;
using UnityEngine;
using UnityEngine.Events;

namespace FF.Tutorial.TutorialSections
{
    public abstract class WaitUIOpenSection : TutorialSection
    {
        public string UIStackPath;
        public string TargetUIName;

        public override void Proceed()
        {
            StartCoroutine(ProceedAsync());
        }

        protected abstract IEnumerator ProceedAsync();
    }
}
