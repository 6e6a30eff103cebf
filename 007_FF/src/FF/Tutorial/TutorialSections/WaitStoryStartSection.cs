/*
 * Polls the story player once per frame and proceeds once a story is playing. A story already
 * playing when Proceed runs makes it proceed within the first coroutine step, and there is no time
 * limit on the wait.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

namespace FF.Tutorial.TutorialSections
{
    public class WaitStoryStartSection : TutorialSection
    {
        public override void Proceed()
        {
            StartCoroutine(ProceedAsync());
        }

        protected IEnumerator ProceedAsync()
        {
            while (true)
            {
                if (_toolkit.GetStoryPlayer().IsPlayingStory())
                {
                    break;
                }
                yield return null;
            }
            TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return NextTutorialSections.FirstOrDefault();
        }
    }
}
