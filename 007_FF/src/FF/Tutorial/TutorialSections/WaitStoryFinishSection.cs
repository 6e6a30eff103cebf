/*
 * Polls the story player once per frame and proceeds once no story is playing. If none is playing
 * when Proceed runs, it proceeds within the first coroutine step, before any frame passes.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

namespace FF.Tutorial.TutorialSections
{
    public class WaitStoryFinishSection : TutorialSection
    {
        public override void Proceed()
        {
            StartCoroutine(ProceedAsync());
        }

        protected IEnumerator ProceedAsync()
        {
            while (true)
            {
                if (!_toolkit.GetStoryPlayer().IsPlayingStory())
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
