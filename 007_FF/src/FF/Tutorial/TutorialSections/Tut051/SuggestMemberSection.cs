/*
 * Skips straight ahead when the "Default" party already holds a unit with data id TargetUnitID.
 * Otherwise it activates a pointer and advances when the target is clicked. Init prepares the
 * pointer and deactivates it whenever the section advances. _nextTutorialSection is assigned only
 * on the pointer path.
 */
using System;
using System.Linq;
using FF.Tutorial.TutorialSectionComponent;
using CALTAVIA.Tutorial.TutorialSectionComponent;

namespace FF.Tutorial.TutorialSections.Tut051
{
    public class SuggestMemberSection : TutorialSection
    {
        public string TargetUnitID;
        public ClickableTargetPointer TargetPointer;

        private TutorialSection _nextTutorialSection;

        public override void Init(ITutorialToolkit toolkit)
        {
            base.Init(toolkit);
            TargetPointer.Init(toolkit);
            ProceedNextTutorialSectionEvent += (sender, args) => { TargetPointer.Deactivate(); };
        }

        public override void Proceed()
        {
            var context = _toolkit.GetWorldContext();
            var unitEs = context.GetGroup(WorldMatcher.WorldUnitGuid).GetEntities();
            var defaultPartyE = Contexts.WorldInstService.GetUserParty("Default");
            
            // Counts world units whose data id is TargetUnitID and whose entity id appears among
            // the Default party's unit ids. Any count above zero skips the pointer.
            var count = unitEs.Where((unitE) => unitE.worldGDUnit.GDUnit.id == TargetUnitID)
                .Count(unitE => defaultPartyE.worldPartyUnitEids.Value.Contains(unitE.id.Value));
            if (count > 0)
            {
                TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
                return;
            }

            _nextTutorialSection = NextTutorialSections.FirstOrDefault();

            try
            {
                TargetPointer.Activate();
                // The click handler is added after the pointer is activated, on each Proceed call
                // that reaches this point. An exception from either call is reported through
                // TriggerAbortedEvent.
                TargetPointer.TargetClickedEvent += (sender, args) => TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
            }
            catch (Exception e)
            {
                TriggerAbortedEvent(e.Message);
            }
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return _nextTutorialSection;
        }
    }
}
