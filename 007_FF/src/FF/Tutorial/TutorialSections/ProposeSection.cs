/*
 * Base for sections that suggest a party action. Proceed hides Subsection and advances at once if
 * the derived IsReadyToProceed says no. Otherwise it polls until the party management window or
 * the zone entry popup is visible, then shows Subsection. Within this class, only the next button
 * advances from there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UI;
using UI.ManageParty;
using UnityEngine;

namespace FF.Tutorial.TutorialSections
{
    public abstract class ProposeSection : TutorialSection
    {
        public GameObject Subsection;

        protected abstract bool IsReadyToProceed();

        public override void Proceed()
        {
            Subsection.SetActive(false);
            StartCoroutine(ProceedAsync());
        }

        private IEnumerator ProceedAsync()
        {
            if (!IsReadyToProceed())
            {
                TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
                yield break;
            }

            // The two window checks alternate, with a frame wait after each, so each window is
            // tested every other frame.
            while (true)
            {
                if (_toolkit.GetBattleSceneUI().IsWindowOfTypeVisible<ManageParty>())
                {
                    break;
                }
                yield return null;


                if (_toolkit.GetBattleSceneUI().IsWindowOfTypeVisible<ZoneEnterPopup>())
                {
                    break;
                }
                yield return null;
            }

            Subsection.SetActive(true);
        }

        // Named button click event
        public void OnClickNextButton()
        {
            TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return null;
        }
    }
}
