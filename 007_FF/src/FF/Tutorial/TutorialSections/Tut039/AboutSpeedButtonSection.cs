/*
 * Pauses play while the speed-button step is shown. Init records the current time rate, Proceed
 * sets it to zero after the base step runs, and advancing to the next section restores the
 * recorded rate.
 */
namespace FF.Tutorial.TutorialSections.Tut039
{
    public class AboutSpeedButtonSection : M3TutorialSection
    {
        protected float gameSpeed;
        public override void Init(ITutorialToolkit toolkit)
        {
            base.Init(toolkit);
            gameSpeed = _toolkit.GetMetaContext().TimeService.GetTimeRate();
            ProceedNextTutorialSectionEvent += (sendar, args) =>
            {
                _toolkit.GetMetaContext().TimeService.SetTimeRate(gameSpeed);
            };
        }

        public override void Proceed()
        {
            base.Proceed();
            _toolkit.GetMetaContext().TimeService.SetTimeRate(0f);
        }
    }
}
