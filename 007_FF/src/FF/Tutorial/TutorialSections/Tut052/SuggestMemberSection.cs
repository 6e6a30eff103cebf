/*
 * Points the player at a clickable target to suggest a party member, unless the "Default" user
 * party already holds a unit of grade God, in which case it proceeds at once. The pointer is set
 * up in Init and deactivated whenever this section proceeds.
 */
using System;
using System.Linq;
using Entitas;
using GameEnums;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace FF.Tutorial.TutorialSections.Tut052
{
    public class SuggestMemberSection : TutorialSection
    {
        public GameEnums.GradeName TargetUnitGrade;

        public CALTAVIA.Tutorial.TutorialSectionComponent.ClickableTargetPointer TargetPointer;
        TutorialSection _nextTutorialSection;

        public override void Init(ITutorialToolkit toolkit)
        {
            base.Init(toolkit);

            TargetPointer.Init(toolkit);
            // Subscribed after base.Init, because base.Init clears this event; subscribing earlier
            // would drop this handler.
            ProceedNextTutorialSectionEvent += (_, __) => TargetPointer.Deactivate();
        }

        public override void Proceed()
        {
            var worldUnitEs = _toolkit.GetWorldContext().GetGroup(WorldMatcher.WorldUnitGuid).GetEntities();
            var defaultPartyE = Contexts.WorldInstService.GetUserParty("Default");

            if (worldUnitEs.Where(unitE => unitE.worldGDUnit.GDUnit.GradeName == GradeName.God && 
                        defaultPartyE.worldPartyUnitEids.Value.Contains(unitE.id.Value))
                    .Count() > 0)
            {
                // On a first run _nextTutorialSection is still unset at this point, so the base
                // class finds no next section and raises LastSectionFinishedEvent.
                TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
                return;
            }

            _nextTutorialSection = NextTutorialSections.FirstOrDefault();
            // An exception from activating the pointer or subscribing to it aborts the section
            // with the exception's message.
            try
            {
                TargetPointer.Activate();
                TargetPointer.TargetClickedEvent += (sender, args) =>
                    TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
            }
            catch(Exception e)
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
