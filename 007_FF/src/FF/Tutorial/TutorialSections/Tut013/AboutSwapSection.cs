/*
 * Freezes the game while swapping is explained. Proceed saves the current time rate and sets it to
 * zero, and OnClickNextButton advances to the first next section and then restores the saved rate.
 */
namespace FF.Tutorial.TutorialSections.Tut013
{ 
    using UI.UnitCard;
    using TutorialSectionComponent;
    using System.Linq;
    using System;

    public class AboutSwapSection : TutorialSection
    {  
        private float _gameSpeed;

        public void OnClickNextButton()
        {
            TriggerProceedNextTutorialSectionEvent(this, System.EventArgs.Empty);
            _toolkit.GetMetaContext().TimeService.SetTimeRate(_gameSpeed);
        }

        public override void Proceed()
        {
            _gameSpeed = _toolkit.GetMetaContext().TimeService.GetTimeRate();
            _toolkit.GetMetaContext().TimeService.SetTimeRate(0.0f);
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return NextTutorialSections.FirstOrDefault();
        }
    }
}
