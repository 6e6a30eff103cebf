/*
 * Guides the player to add a unit whose data id equals TargetUnitID to the party. The coroutine
 * aborts when no active member slot is empty or when no unit in the grid qualifies. Otherwise it
 * focuses that unit's card, waits a frame, lifts its grid cell onto TargetBoard and points at the
 * card. Clicking the card restores the cell, advances to the last next section and raises a
 * tutorial-finished event carrying TutorialID.
 */
using System;
using System.Collections;
using System.Linq;
using UI.ManageParty;
using UnityEngine;

namespace FF.Tutorial.TutorialSections.Tut050
{
    public class SelectMemberSection : TutorialSection
    {
        public GameObject TargetBoard;
        public GameObject Pointer;
        public Animator PointerAnimator;
        public string TutorialID;

        public string ManagePartyPath = "BattleSceneUI/MenuWinBase/ManageParty";
        public string TargetUnitID;

        public override void Proceed()
        {
            StartCoroutine(ProceedAsync());
        }

        private IEnumerator ProceedAsync()
        {
            var manageParty = _toolkit.GetUIRoot().transform.Find(ManagePartyPath);
            var manageParty1 = manageParty.GetComponent<ManageParty>();
            // Only slots whose GameObject is active count. The query is deferred, so it is
            // evaluated again each time it is enumerated below.
            var slots = manageParty1.MemberUnitCardSlots.Where(slot => slot.gameObject.activeSelf);

            var haveEmptySlot = false;
            foreach (var slot in slots)
            {
                if (slot.GetUnitCard() != null) continue;
                haveEmptySlot = true;
                break;
            }

            if (haveEmptySlot == false)
            {
                TriggerAbortedEvent("There is no empty slot.");
                yield break;
            }

            // These chains are deferred too, so they reflect the slots' cards at the moment
            // Contains runs in the loop below.
            var slots2 = slots.Where(item => item.GetUnitCard() != null);
            var makedSlots = slots2.Select(item => item.GetUnitCard().GetUnitEntity());
            var makedIds = makedSlots.Select(item => item.id.Value);
            var makedCodeBases = makedSlots.Select(item => item.worldGDUnit.GDUnit.FamilyName);
            
            WorldEntity targetUnitE = null;
            // A grid unit qualifies when its data id matches TargetUnitID, no party member shares
            // its FamilyName, and its entity id is not in the party. For example, if the party
            // already holds a unit of the same family, every match is skipped and the step aborts.
            foreach (var id in manageParty1.UnitCardSlotGrid.GetUnitEids())
            {
                var unitE = Contexts.World.GetEntityWithId(id);
                if (unitE.worldGDUnit.GDUnit.id != TargetUnitID) continue;
                if (makedCodeBases.Contains(unitE.worldGDUnit.GDUnit.FamilyName)) continue;
                if (!makedIds.Contains(unitE.id.Value))
                {
                    targetUnitE = unitE;
                    break;
                }
            }

            if (targetUnitE == null)
            {
                TriggerAbortedEvent(String.Concat("There is no ", TargetUnitID, "."));
                yield break;
            }

            // FocusUnitCard is called before the one-frame wait, so the cell lookup below reads
            // the grid after focusing.
            manageParty1.FocusUnitCard(targetUnitE.id.Value);
            
            yield return null;

            // Finds the grid cell holding the target unit's card by comparing entity ids.
            var targetCell = manageParty1.UnitCardSlotGrid.GetCells()
                .Where(item => item.Value.GetUnitCard() != null
                               && item.Value.GetUnitCard().GetUnitEntity().id.Value == targetUnitE.id.Value)
                .Select(item => item.Value).FirstOrDefault();
            var unitCard = targetCell.GetUnitCard();
            var oldParent = targetCell.transform.parent;
            targetCell.transform.SetParent(TargetBoard.transform, true);
            Pointer.SetActive(true);

            Pointer.transform.position = unitCard.transform.position;
            PointerAnimator.SetTrigger("Touch");

            // The handler removes itself, so a later click on the card does not advance the
            // tutorial again.
            void OnClickTarget(UI.UnitCard.UnitCard card)
            {
                unitCard.ClickEvent.RemoveListener(OnClickTarget);
                targetCell.transform.SetParent(oldParent);
                TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
                _eventBus.TriggerTutorialFinishedEvent(this, new TutorialEventFinishedArgs {TutorialID = TutorialID});
            }

            unitCard.ClickEvent.AddListener(OnClickTarget);
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return NextTutorialSections.LastOrDefault();
        }
    }
}
