using System;
using System.Collections.Generic;
using System.Diagnostics;
using FF.Tutorial.TutorialSectionComponent;
using UnityEngine;

namespace FF.Tutorial.TutorialSections.Tut001B
{
    /// <summary>
    /// Points at the party button until the DEFAULT_UNIT_3 unit is in the party, afterwards at the
    /// second target path.
    /// </summary>
    public class ManagePartyButtonPointerSection : TutorialSection
    {
        /// <summary>
        /// Index 0 is the party button path and index 1 the button used once the member is added;
        /// at least two entries are required.
        /// </summary>
        public List<string> targetPaths;
        public List<GameObject> Subsections;

        public ManualClickableTargetPointer ClickableTargetPointer;
        
        public override void Init(ITutorialToolkit toolkit)
        {
            base.Init(toolkit);
            
            ClickableTargetPointer.Init(toolkit);
            // Clicking the pointed target advances the tutorial, which in turn deactivates the
            // pointer.
            ClickableTargetPointer.TargetClickedEvent += (sender, args) =>
            {
                TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
            };
            // The pointer starts hidden until Proceed picks a target.
            ClickableTargetPointer.Deactivate();
            
            ProceedNextTutorialSectionEvent += (sender, args) =>
            {
                ClickableTargetPointer.Deactivate();
            };
        }
        
        public override void Proceed()
        {
            if (IsPartyMemberAdded())
            {
                var boutiqueButton = _toolkit.GetBattleSceneUI().transform.Find(targetPaths[1]);
                ClickableTargetPointer.SetTarget(boutiqueButton == null ? null : boutiqueButton.gameObject);
            
                Subsections[0].SetActive(false);
                Subsections[1].SetActive(true);
            }
            else
            {
                var partyButton = _toolkit.GetBattleSceneUI().transform.Find(targetPaths[0]);
                ClickableTargetPointer.SetTarget(partyButton == null ? null : partyButton.gameObject);

                Subsections[0].SetActive(true);
                Subsections[1].SetActive(false);
            }

            try
            {
                ClickableTargetPointer.Activate();
            }
            catch (Exception e)
            {
                var stackTrace = new StackTrace(e, true);
                var stackFrame = stackTrace.GetFrame(0);

                TriggerAbortedEvent(e.Message, stackFrame.GetFileName(), stackFrame.GetFileLineNumber());
            }
        }

        private bool IsPartyMemberAdded()
        {
            var userParty = _toolkit.GetWorldInstService().GetUserParty(GameEnums.PartyType.Default.ToString());
            var worldPartyEids = userParty.worldPartyUnitEids.Value;
            var defUnitThreeId = Contexts.GetConstant<string>("DEFAULT_UNIT_3");
            for (var index = 0; index < worldPartyEids.Count; index++)
            {
                var unitEid = worldPartyEids[index];
                // Negative eids are empty party positions.
                if (unitEid < 0)
                {
                    continue;
                }
                
                var unitWorldGDUnit = Contexts.World.GetEntityWithId(unitEid).worldGDUnit.GDUnit;
                if (unitWorldGDUnit.id == defUnitThreeId)
                {
                    return true;
                }
            }

            return false;
        }
        
        /// <summary>
        /// Branches on the same test as Proceed: index 1 once the member is added, else index 0, so
        /// two next sections are required.
        /// </summary>
        protected override TutorialSection GetNextTutorialSection()
        {
            if (IsPartyMemberAdded())
            {
                return NextTutorialSections[1];
            }
            else
            {
                return NextTutorialSections[0];
            }
        }
    }
}
