/*
 * Runs the base section's Proceed, then moves every filled party member slot from ManageParty onto
 * TargetBoard. Each slot goes back to its original parent when LastSectionFinishedEvent fires.
 */
using System.Collections.Generic;
using System.Linq;
using UI.ManageParty;
using UnityEngine;

namespace FF.Tutorial.TutorialSections.Tut001B
{
    public class StartBattleSection : M3TutorialSection
    {
        public GameObject TargetBoard;

        public override void Proceed()
        {
            base.Proceed();
            
            // If the UI object or its component is missing, the section aborts without moving
            // anything; base.Proceed has already run by then.
            var path = "BattleSceneUI/MenuWinBase/ManageParty";
            var target = _toolkit.GetUIRoot().transform.Find(path);
            if (target == null)
            {
                TriggerAbortedEvent("Failed to find object. Check below path.\n" + path, @"C:\work\mh_client\Assets\Scripts\Tutorial\TutorialSections\Tut001B\StartBattleSection.cs", 20);
                return;
            }

            var ui = target.GetComponent<UI.ManageParty.ManageParty>();
            if (ui == null)
            {
                TriggerAbortedEvent("Cannot find ManageParty component. Check below path.\n" + path, @"C:\work\mh_client\Assets\Scripts\Tutorial\TutorialSections\Tut001B\StartBattleSection.cs", 27);
                return;
            }
            
            // The filled slots are captured once here, so at restore time indexes still match
            // the saved parents.
            var slots = ui.MemberUnitCardSlots.Where(item => {
                var card = item.GetUnitCard();
                if (card == null || card.GetUnitData() == null)
                {
                    return false;
                }
                return true;
            }).ToList();
            // oldParents[i] belongs to slots[i]. SetParent with one argument keeps the world
            // position, so each slot stays where it is on screen.
            var oldParents = new List<Transform>();
            for (var i = 0; i < slots.Count(); i++)
            {
                var slot = slots.ElementAt(i);
                oldParents.Add(slot.transform.parent);
                slot.transform.SetParent(TargetBoard.transform);
            }

            // Restoring waits until LastSectionFinishedEvent fires rather than happening when this
            // section proceeds, so the slots stay on TargetBoard until then.
            LastSectionFinishedEvent += (sender, args) =>
            {
                for (var i = 0; i < slots.Count(); i++)
                {
                    var slot = slots.ElementAt(i);
                    slot.transform.SetParent(oldParents[i].transform);
                }
            };
        }
    }
}
