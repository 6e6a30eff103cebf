/*
 * Waits for the field battle window and hides its give-up button. After a short real-time delay it
 * pauses the game and swaps FirstSection for SecondSection. The next button restores the saved
 * time rate and advances.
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
    public class PauseUntilBattleStartSection : TutorialSection
    {
        public GameObject FirstSection;
        public GameObject SecondSection;

        /// <summary>
        /// Time rate saved just before the pause; it holds 0 until ProceedAsync stores it.
        /// </summary>
        private float _gameSpeed;

        public override void Proceed()
        {
            StartCoroutine(ProceedAsync());
        }

        private IEnumerator ProceedAsync()
        {
            FirstSection.SetActive(true);
            SecondSection.SetActive(false);

            while (!_toolkit.GetBattleSceneUI().IsWindowOfTypeVisible<FieldBattleUI>())
            {
                yield return null;
            }
            // Reads FieldBattleUI from the last entry of the menu stack.
            _toolkit.GetBattleSceneUI().GetMenuUIStack().LastOrDefault().GetComponent<FieldBattleUI>().GiveUpButton.gameObject.SetActive(false);
            // The delay is counted in real time and ends before the rate is set to 0.
            yield return new WaitForSecondsRealtime(1.5f);

            _gameSpeed = Contexts.Meta.TimeService.GetTimeRate();
            Contexts.Meta.TimeService.SetTimeRate(0);

            FirstSection.SetActive(false);
            SecondSection.SetActive(true);
        }

        // Named button click event
        public void OnClickNextButton()
        {
            Contexts.Meta.TimeService.SetTimeRate(_gameSpeed);
            TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return NextTutorialSections.FirstOrDefault();
        }
    }
}
