/*
 * Holds the tutorial back until no UI is interrupting the battle scene, then advances. The
 * coroutine runs the toolkit's battle scene UI check once per frame with no time limit and
 * proceeds on the first frame the check passes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using FF.Tutorial.TutorialSections;

namespace CALTAVIA.Tutorial.TutorialSections.Tut007
{
    public class CheckTutorialStartableSection : TutorialSection
    {
        public override void Proceed()
        {
            StartCoroutine(ProceedAsync());
        }

        IEnumerator ProceedAsync()
        {
            while(true)
            {
                if(_toolkit.GetBattleSceneUI().NotInterruptedByUI())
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
