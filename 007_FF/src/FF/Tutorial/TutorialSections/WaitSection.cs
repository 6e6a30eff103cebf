/*
 * Waits WaitingTime seconds, then proceeds to the first next section, or ends the chain if there
 * is none.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

namespace FF.Tutorial.TutorialSections
{
    public class WaitSection : TutorialSection
    {
        public float WaitingTime;

        public override void Proceed()
        {
            StartCoroutine(ProceedAsync());
        }

        protected IEnumerator ProceedAsync()
        {
            // Realtime waiting uses unscaled time, so a Time.timeScale of 0 does not hold it back.
            yield return new WaitForSecondsRealtime(WaitingTime);
            TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return NextTutorialSections.FirstOrDefault();
        }
    }
}
