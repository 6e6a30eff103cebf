/*
 * Guides the player to a unit with data id TargetUnitID that is not already in the party. It
 * chooses the next section by whether a party member already shares that unit's FamilyName. The
 * step aborts when the grid has no such unit, or when no family is shared and no active slot is
 * empty. On success it focuses the card, waits a frame, lifts the cell onto TargetBoard with the
 * pointer over the card, and advances on click.
 */
using System;
using System.Collections;
using System.Linq;
using UI.ManageParty;
using UnityEngine;

namespace FF.Tutorial.TutorialSections.Tut051
{
    public class SelectMemberSection : TutorialSection
    {
        public GameObject TargetBoard;
        public GameObject Pointer;
        public Animator PointerAnimator;

        public string ManagePartyPath = "BattleSceneUI/MenuWinBase/ManageParty";
        public string TargetUnitID;
        private TutorialSection _nextTutorialSection;

        public override void Proceed()
        {
            StartCoroutine(ProceedAsync());
        }

        private IEnumerator ProceedAsync()
        {
            var manageParty = _toolkit.GetUIRoot().transform.Find(ManagePartyPath);
            var comp = manageParty.GetComponent<ManageParty>();
            var slots = comp.MemberUnitCardSlots.Where(slot => slot.gameObject.activeSelf);
            var slots2 = slots.Where(item => item.GetUnitCard() != null);
            var makedSlots = slots2.Select(item => item.GetUnitCard().GetUnitEntity());
            var makedIds = makedSlots.Select(item => item.id.Value);
            var makedCodeBases = makedSlots.Select(item => item.worldGDUnit.GDUnit.FamilyName);
            WorldEntity targetUnitE = null;
            foreach (var id in comp.UnitCardSlotGrid.GetUnitEids())
            {
                var unitE = Contexts.World.GetEntityWithId(id);
                if (unitE.worldGDUnit.GDUnit.id != TargetUnitID) continue;
                // Only units already in the party by id are excluded. A match that shares a party
                // member's FamilyName is still accepted and handled by the branch below.
                if (makedIds.Contains(unitE.id.Value)) continue;
                targetUnitE = unitE;
                break;
            }

            if (targetUnitE == null)
            {
                TriggerAbortedEvent(String.Concat("There is no ", TargetUnitID, "."));
                yield break;
            }

            var haveEmptySlot = false;
            foreach (var slot in slots)
            {
                if (slot.GetUnitCard() != null) continue;
                haveEmptySlot = true;
                break;
            }

            var alreadyGeneratedSameCodeBase = makedCodeBases.Contains(targetUnitE.worldGDUnit.GDUnit.FamilyName);
            // An empty slot is required only when no party member shares the target's family. With
            // a shared family, the step continues even if every slot is filled.
            if (alreadyGeneratedSameCodeBase == false && haveEmptySlot == false)
            {
                TriggerAbortedEvent("There is no empty slot.");
                yield break;
            }

            comp.FocusUnitCard(targetUnitE.id.Value);

            yield return null;

            var targetCell = comp.UnitCardSlotGrid.GetCells()
                .Where(item => item.Value.GetUnitCard() != null
                               && item.Value.GetUnitCard().GetUnitEntity().id.Value == targetUnitE.id.Value)
                .Select(item => item.Value).FirstOrDefault();

            var unitCard = targetCell.GetUnitCard();
            var oldParent = targetCell.transform.parent;
            targetCell.transform.SetParent(TargetBoard.transform, true);
            Pointer.SetActive(true);

            Pointer.transform.position = unitCard.transform.position;
            PointerAnimator.SetTrigger("Touch");

            void OnClickTarget(UI.UnitCard.UnitCard card)
            {
                unitCard.ClickEvent.RemoveListener(OnClickTarget);
                targetCell.transform.SetParent(oldParent);
                TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
            }

            unitCard.ClickEvent.AddListener(OnClickTarget);

            // Index 0 is chosen when the family is already present and index 1 otherwise, so
            // NextTutorialSections needs at least two entries. It is assigned right after the
            // listener is added, before any click can call GetNextTutorialSection.
            _nextTutorialSection =
                NextTutorialSections[alreadyGeneratedSameCodeBase ? 0 : 1];
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            // Returns null until the coroutine has reached its last step.
            return _nextTutorialSection;
        }
    }
}
