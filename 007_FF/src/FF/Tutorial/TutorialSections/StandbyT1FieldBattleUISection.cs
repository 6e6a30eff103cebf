/*
 * Waits frame by frame until the field battle window is visible, hides the give-up button of the
 * last menu stack entry, and then advances at once without further input.
 */
using System;
using System.Collections;
using System.Linq;
using UI;
using UI.Field;
using UnityEngine;
using UnityEngine.UI;

namespace FF.Tutorial.TutorialSections
{
    public class StandbyT1FieldBattleUISection : TutorialSection
    {
        public override void Proceed()
        {
            StartCoroutine(ProceedAsync());
        }

        private IEnumerator ProceedAsync()
        {
            while (true)
            {
                if (_toolkit.GetBattleSceneUI().IsWindowOfTypeVisible<FieldBattleUI>())
                    break;
                
                yield return null;
            }

            // Runs once, in the frame the window is first reported visible, just before the
            // section proceeds.
            _toolkit.GetBattleSceneUI().GetMenuUIStack().LastOrDefault().GetComponent<FieldBattleUI>().GiveUpButton.gameObject.SetActive(false);
            
            TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return NextTutorialSections.FirstOrDefault();
        }
    }
}
