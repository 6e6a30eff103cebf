/*
 * Pauses the game while pointing at a set of unit card slots. Proceed saves the current time rate,
 * swaps SubsectionA for SubsectionB, sets the rate to zero and aims each ManualTargetSelector at
 * the slot with the same index. OnClickNextButton deactivates the selectors, advances to the first
 * next section and restores the saved rate. The swap sections in this folder fill UnitCardSlots
 * before handing over to this section.
 */
using CALTAVIA.Tutorial.TutorialSectionComponent;
namespace FF.Tutorial.TutorialSections.Tut013 
{ 
    using UI.UnitCard;
    using TutorialSectionComponent;
    using System.Linq;
    using System;

    public class AboutDeckSection : TutorialSection
    {  
        /// <summary>
        /// Time rate captured in Proceed and restored by OnClickNextButton.
        /// </summary>
        private float _gameSpeed;

        public UnityEngine.GameObject SubsectionA;
        public UnityEngine.GameObject SubsectionB;

        public System.Collections.Generic.List<UnitCardSlot> UnitCardSlots;
        public System.Collections.Generic.List<ManualTargetSelector> TargetSelectors;

        public void OnClickNextButton()
        {
            try
            {
                TargetSelectors.ForEach(item => item.Deactivate());

                TriggerProceedNextTutorialSectionEvent(this, System.EventArgs.Empty);
            }
            catch(Exception e)
            {
                TriggerAbortedEvent(e.Message);
            }
            finally
            {
                // Runs whether or not advancing threw, so a failure while advancing still puts
                // back the rate saved in Proceed.
                global::Contexts.Meta.TimeService.SetTimeRate(_gameSpeed);
            }
        }

        public override void Proceed()
        {
            _gameSpeed = global::Contexts.Meta.TimeService.GetTimeRate();
            SubsectionA.SetActive(false);
            SubsectionB.SetActive(true);

            global::Contexts.Meta.TimeService.SetTimeRate(0.0f);

            try
            {
                // Pairs selectors and slots by index and stops at the shorter list: with 3
                // selectors and 1 slot, only selector 0 is aimed and activated.
                for(int i = 0; i < TargetSelectors.Count; ++i)
                {
                    if (i >= UnitCardSlots.Count)
                        break;

                    var slot = UnitCardSlots[i];
                    var targetSelector = TargetSelectors[i];

                    targetSelector.SetTarget(slot.gameObject);
                    targetSelector.Activate();
                }
            }
            catch(Exception e)
            {
                TriggerAbortedEvent(e.Message);
            }
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return NextTutorialSections.FirstOrDefault();
        }
    }
}
